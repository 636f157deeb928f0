using System;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSplistException : InSPException {

		#region Constructors

        public InSPSplistException(string msg) :
            base(msg) {
        }

        internal InSPSplistException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

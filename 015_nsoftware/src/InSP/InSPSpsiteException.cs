using System;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpsiteException : InSPException {

		#region Constructors

        public InSPSpsiteException(string msg) :
            base(msg) {
        }

        internal InSPSpsiteException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

using System;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpadminException : InSPException {

		#region Constructors

        public InSPSpadminException(string msg) :
            base(msg) {
        }

        internal InSPSpadminException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

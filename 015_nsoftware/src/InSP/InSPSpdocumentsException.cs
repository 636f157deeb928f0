using System;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpdocumentsException : InSPException {

		#region Constructors

        public InSPSpdocumentsException(string msg) :
            base(msg) {
        }

        internal InSPSpdocumentsException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

using System;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpworkflowException : InSPException {

		#region Constructors

        public InSPSpworkflowException(string msg) :
            base(msg) {
        }

        internal InSPSpworkflowException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

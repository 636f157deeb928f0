using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpdocumentsException : InSPException {

		#region Constructors

		public InSPSpdocumentsException() {
        }

        public InSPSpdocumentsException(string msg) :
            base(msg) {
        }

        public InSPSpdocumentsException(string msg, Exception e) :
            base(msg, e) {
        }

        protected InSPSpdocumentsException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) :
            base(info, context) {
        }
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

        internal InSPSpdocumentsException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

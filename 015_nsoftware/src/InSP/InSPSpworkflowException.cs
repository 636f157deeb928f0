using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.InSP {

    [System.Serializable]
    public class InSPSpworkflowException : InSPException {

		#region Constructors

		public InSPSpworkflowException() {
        }

        public InSPSpworkflowException(string msg) :
            base(msg) {
        }

        public InSPSpworkflowException(string msg, Exception e) :
            base(msg, e) {
        }

        protected InSPSpworkflowException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) :
            base(info, context) {
        }
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

        internal InSPSpworkflowException(core.ibr30b6 e) : base(e) {}
        #endregion
    }
}

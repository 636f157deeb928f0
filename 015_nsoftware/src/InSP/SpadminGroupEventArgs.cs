/*
 * Read-only event data for a group: name, id, description, owner id and owner type, each a string
 * set through internal fields.
 */
namespace nsoftware.InSP {
	using System;

	public class SpadminGroupEventArgs : System.EventArgs {
		internal string _Description = null;
		public string Description {
			get {
				return _Description; 
			}
		}

		internal string _Id = null;
		public string Id {
			get {
				return _Id; 
			}
		}

		internal string _Name = null;
		public string Name {
			get {
				return _Name; 
			}
		}

		/// <summary>
		/// OwnerId and OwnerType stay null when assembly code leaves them unset.
		/// </summary>
		internal string _OwnerId = null;
		public string OwnerId {
			get {
				return _OwnerId; 
			}
		}

		internal string _OwnerType = null;
		public string OwnerType {
			get {
				return _OwnerType; 
			}
		}

	}
}

/*
 * Read-only event data for a role, set through internal fields; the strings stay null, Hidden
 * false and Permissions 0 until assembly code assigns them.
 */
namespace nsoftware.InSP {
	using System;

	public class SpadminRoleEventArgs : System.EventArgs {
		internal string _Description = null;
		public string Description {
			get {
				return _Description; 
			}
		}

		internal bool _Hidden = false;
		public bool Hidden {
			get {
				return _Hidden; 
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
		/// Permissions is held as a 64-bit long rather than an int.
		/// </summary>
		internal long _Permissions = 0;
		public long Permissions {
			get {
				return _Permissions; 
			}
		}

		internal string _RoleType = null;
		public string RoleType {
			get {
				return _RoleType; 
			}
		}

	}
}

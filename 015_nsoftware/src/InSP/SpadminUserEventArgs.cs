/*
 * Read-only event data for a user: strings such as email, login name, notes and Sid, plus two
 * boolean flags. Every field is internal, so only code in this assembly assigns them.
 */
namespace nsoftware.InSP {
	using System;

	public class SpadminUserEventArgs : System.EventArgs {
		internal string _Email = null;
		public string Email {
			get {
				return _Email; 
			}
		}

		internal string _Id = null;
		public string Id {
			get {
				return _Id; 
			}
		}

		/// <summary>
		/// Both flags default to false, so an unset flag reads the same as an explicit false.
		/// </summary>
		internal bool _IsDomainGroup = false;
		public bool IsDomainGroup {
			get {
				return _IsDomainGroup; 
			}
		}

		internal bool _IsSiteAdmin = false;
		public bool IsSiteAdmin {
			get {
				return _IsSiteAdmin; 
			}
		}

		internal string _LoginName = null;
		public string LoginName {
			get {
				return _LoginName; 
			}
		}

		internal string _Name = null;
		public string Name {
			get {
				return _Name; 
			}
		}

		internal string _Notes = null;
		public string Notes {
			get {
				return _Notes; 
			}
		}

		/// <summary>
		/// Like the other strings, Sid stays null unless assigned.
		/// </summary>
		internal string _Sid = null;
		public string Sid {
			get {
				return _Sid; 
			}
		}

	}
}

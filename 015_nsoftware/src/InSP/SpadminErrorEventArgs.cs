/*
 * Read-only event data for an error code and description, filled through internal fields by
 * assembly code.
 */
namespace nsoftware.InSP {
	using System;

	public class SpadminErrorEventArgs : System.EventArgs {
		/// <summary>
		/// Stays 0 until assembly code assigns a code.
		/// </summary>
		internal int _ErrorCode = 0;
		public int ErrorCode {
			get {
				return _ErrorCode; 
			}
		}

		internal string _Description = null;
		public string Description {
			get {
				return _Description; 
			}
		}

	}
}

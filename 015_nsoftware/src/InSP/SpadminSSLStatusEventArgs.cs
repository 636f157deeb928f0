namespace nsoftware.InSP {
	using System;

	/// <summary>
	///	The class is used to pass SSL status information to the SSLStatus event.
	/// </summary>
	public class SpadminSSLStatusEventArgs : System.EventArgs {
		internal string _Message = null;
		/// <summary>
		/// A message describing the current SSL handshake status.
		/// </summary>
		public string Message {
			get {
				return _Message; 
			}
		}

	}
}

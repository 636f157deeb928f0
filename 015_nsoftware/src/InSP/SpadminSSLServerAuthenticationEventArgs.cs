namespace nsoftware.InSP {
	using System;

	/// <summary>
	///	The class is used to pass server authentication information to the SSLServerAuthentication event.
	/// </summary>
	public class SpadminSSLServerAuthenticationEventArgs : System.EventArgs {
		internal byte[] _CertEncodedB = null;
		/// <summary>
		/// The CertEncoded bytes
		/// </summary>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB; 
			}
		}

		/// <summary>
		/// The certificate.
		/// </summary>
		public string CertEncoded {
			get {
				return nsoftware.core.j2cs.ibr30d.a(CertEncodedB);
			}
		}

		internal string _CertSubject = null;
		/// <summary>
		/// The full subject of the certificate.
		/// </summary>
		public string CertSubject {
			get {
				return _CertSubject; 
			}
		}

		internal string _CertIssuer = null;
		/// <summary>
		/// The full issuer of the certificate.
		/// </summary>
		public string CertIssuer {
			get {
				return _CertIssuer; 
			}
		}

		internal string _Status = null;
		/// <summary>
		/// Details about, or the reason for, the certificate acceptance or rejection.
		/// </summary>
		public string Status {
			get {
				return _Status; 
			}
		}

		internal bool _Accept = false;
		/// <summary>
		/// Whether or not the connection should be accepted.
		/// </summary>
		public bool Accept {
			get {
				return _Accept; 
			}
			set {
				_Accept = value;
			}
		}

	}
}

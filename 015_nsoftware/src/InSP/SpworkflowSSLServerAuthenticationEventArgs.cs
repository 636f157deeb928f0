/*
 * Event data for checking a server certificate. Handlers can read its raw bytes, subject, issuer
 * and status. They can set Accept, which starts false.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.InSP
{
	public class SpworkflowSSLServerAuthenticationEventArgs : System.EventArgs
	{
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;

		public byte[] CertEncodedB
		{
			get { return _CertEncodedB; }
		}
		public string CertEncoded
		{
			// Computed from CertEncodedB on every read rather than stored.
			get { return ibr30d.a(CertEncodedB); }
		}
		public string CertSubject
		{
			get { return _CertSubject; }
		}
		public string CertIssuer
		{
			get { return _CertIssuer; }
		}
		public string Status
		{
			get { return _Status; }
		}
		public bool Accept
		{
			get { return _Accept; }
			set { _Accept = value; }
		}
	}
}

using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.InSP {
	public class SpdocumentsConnectedEventArgs:EventArgs {
		/// <summary>
		/// <para>Returns the status code from the server.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the status code sent by the server indicating the success
		/// or failure of the connect attempt.
		/// </para>
		/// <para>
		/// Status codes 200 - 299 generally indicate a successful operation.  Any other code indicates
		/// that an error has occurred.  Check the description parameter for an explanation.
		/// </para>
		/// </remarks>
		public int StatusCode {
			get {
				return _StatusCode;
			}
		}
		internal int _StatusCode = 0;
		/// <summary>
		/// <para>Returns the description of the status code.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the description of the StatusCode.
		/// </para>
		/// <para>
		/// Status codes 200 - 299 generally indicate a successful operation.  Any other code indicates
		/// that an error has occurred.  This string contains a description for the error that was encountered.
		/// </para>
		/// </remarks>
		public String Description {
			get {
				return _Description;
			}
		}
		internal String _Description = null;
	}

	public class SpdocumentsDisconnectedEventArgs:EventArgs {
		/// <summary>
		/// <para>Returns the status code from the server.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the status code sent by the server indicating the success
		/// or failure of the disconnection.
		/// </para>
		/// <para>
		/// Status codes 200 - 299 generally indicate a successful operation.  Any other code indicates
		/// that an error has occurred.  Check the description parameter for an explanation.
		/// </para>
		/// </remarks>
		public int StatusCode {
			get {
				return _StatusCode;
			}
		}
		internal int _StatusCode = 0;
		/// <summary>
		/// <para>Returns the description of the status code.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the description of the StatusCode.
		/// </para>
		/// <para>
		/// Status codes 200 - 299 generally indicate a successful operation.  Any other code indicates
		/// that an error has occurred.  This string contains a description for the error that was encountered.
		/// </para>
		/// </remarks>
		public String Description {
			get {
				return _Description;
			}
		}
		internal String _Description = null;
	}

	public class SpdocumentsDocumentEventArgs:EventArgs {
		/// <summary>
		/// <para>Returns the filename of the directory item.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the filename of the directory item.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String FileName {
			get {
				return _FileName;
			}
		}
		internal String _FileName = null;
		/// <summary>
		/// <para>Returns the URL to a file or folder.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains the URL to a file or folder. The prefix is removed from the full URL returned by SharePoint.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String FileReference {
			get {
				return _FileReference;
			}
		}
		internal String _FileReference = null;
		/// <summary>
		/// <para>Returns the creation time of the directory item.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the creation time of the document item. Returns as a datetime string.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Created {
			get {
				return _Created;
			}
		}
		internal String _Created = null;
		/// <summary>
		/// <para>Returns the date the directory item was last modified.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the date and time the directory item was last modified.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Modified {
			get {
				return _Modified;
			}
		}
		internal String _Modified = null;
		/// <summary>
		/// <para>The name of the last user to modify the directory item.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Author {
			get {
				return _Author;
			}
		}
		internal String _Author = null;
		/// <summary>
		/// <para>Returns the login name of the user who checked out the document.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the document is not checked out, this field remain empty.  Check IsCheckedOut
		/// to determine whether a document is checked out by the connected user.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String CheckedOutBy {
			get {
				return _CheckedOutBy;
			}
		}
		internal String _CheckedOutBy = null;
		/// <summary>
		/// <para>Source control version.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// If this file is in a source-controlled folder, this field indicates the current version
		/// of the file in source control. The file may have a more recent version that the
		/// source control system will only allow you to see if you check the file out.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String SourceControlVersion {
			get {
				return _SourceControlVersion;
			}
		}
		internal String _SourceControlVersion = null;
		/// <summary>
		/// <para>Indicates whether the directory item is a folder or file.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// If True, the current directory item is a folder.  If false, the current directory item is a file.
		/// </para>
		/// </remarks>
		public bool IsFolder {
			get {
				return _IsFolder;
			}
		}
		internal bool _IsFolder = false;
	}

	public class SpdocumentsEndTransferEventArgs:EventArgs {
		/// <summary>
		/// <para>The direction of the transfer.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the direction of the transfer.  Will be 0 for a Download, 1 for an Upload.
		/// </para>
		/// </remarks>
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal int _Direction = 0;
	}

	public class SpdocumentsErrorEventArgs:EventArgs {
		/// <summary>
		/// <para>Returns the error code.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// A trappable error code.
		/// </para>
		/// </remarks>
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		internal int _ErrorCode = 0;
		/// <summary>
		/// <para>Returns the description of the error that occurred.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains that text description of the error that occurred.
		/// </para>
		/// </remarks>
		public String Description {
			get {
				return _Description;
			}
		}
		internal String _Description = null;
	}

	public class SpdocumentsSSLServerAuthenticationEventArgs:EventArgs {
		/// <summary>
		/// <para>Returns the DER (binary) encoded certificate as a byte array.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the DER or BER encoded certificate as a byte array.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}
		internal byte[] _CertEncodedB = null;
		/// <summary>
		/// <para>Returns the DER (binary) encoded certificate as a base64 encoded string.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the DER or BER encoded certificate as a base64-encoded string.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String CertEncoded {
			get {
				return ibr30d.a(this.CertEncodedB);
			}
		}
		/// <summary>
		/// <para>Contains the subject of the certificate.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the subject of the certificate, in the form of a distinguished name.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String CertSubject {
			get {
				return _CertSubject;
			}
		}
		internal String _CertSubject = null;
		/// <summary>
		/// <para>Contains the issuer of the certificate.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the issuer of the certificate, in the form of a distinguished name.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String CertIssuer {
			get {
				return _CertIssuer;
			}
		}
		internal String _CertIssuer = null;
		/// <summary>
		/// <para>Contains the status of the certificate.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains a human readable string indicating the status of the certificate.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Status {
			get {
				return _Status;
			}
		}
		internal String _Status = null;
		/// <summary>
		/// <para>This parameter must be set to True to continue with the connection process.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the certificate cannot be verified, this parameter will be set to False. At this point, the server may be
		/// terminating the handshake, therefore you must set Accept to True to continue the handshake.
		/// </para>
		/// <para>
		/// The default value of Accept is False. 
		/// </para>
		/// </remarks>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		internal bool _Accept = false;
	}

	public class SpdocumentsSSLStatusEventArgs:EventArgs {
		/// <summary>
		/// <para>Contains the human readable message.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter contains a human-readable description of the alert.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Message {
			get {
				return _Message;
			}
		}
		internal String _Message = null;
	}

	public class SpdocumentsStartTransferEventArgs:EventArgs {
		/// <summary>
		/// <para>The direction of the transfer.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the direction of the transfer.  Will be 0 for a Download, 1 for an Upload.
		/// </para>
		/// </remarks>
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal int _Direction = 0;
	}

	public class SpdocumentsTransferEventArgs:EventArgs {
		/// <summary>
		/// <para>The direction of the transfer.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the direction of the transfer.  Will be 0 for a Download, 1 for an Upload.
		/// </para>
		/// </remarks>
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal int _Direction = 0;
		/// <summary>
		/// <para>Returns the number of bytes transferred.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameters indicates the number of bytes that have been transferred. By default, only bytes in the message body are included. Use TransferredData parameters for more information.
		/// </para>
		/// <para>
		/// If you are using Post and Response, this parameter includes the bytes of the Response.
		/// </para>
		/// </remarks>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		internal long _BytesTransferred = 0;
		/// <summary>
		/// <para>Returns the percent of the file that has been transferred</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This parameter indicates the percent of the file that has been transferred.
		/// </para>
		/// </remarks>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		internal int _PercentDone = 0;
		/// <summary>
		/// <para>Contains the text being sent.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the text of the file being transfered.  This is especially useful with the with the CopyDocument method or SendFolder method when they are doing a script push.
		/// </para>
		/// </remarks>
		public byte[] TextB {
			get {
				return _TextB;
			}
		}
		internal byte[] _TextB = null;
		/// <summary>
		/// <para>Contains the text being sent.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This contains the text of the file being transfered.  This is especially useful with the with the CopyDocument method or SendFolder method when they are doing a script push.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Text {
			get {
				return ibr30d.a(this.TextB);
			}
		}
	}

	public class SpdocumentsVersionEventArgs:EventArgs {
		/// <summary>
		/// <para>The comments that were added when creating the document.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Comments {
			get {
				return _Comments;
			}
		}
		internal String _Comments = null;
		/// <summary>
		/// <para>The login of the user who created the version.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String CreatedBy {
			get {
				return _CreatedBy;
			}
		}
		internal String _CreatedBy = null;
		/// <summary>
		/// <para>The date the version was  created.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Date {
			get {
				return _Date;
			}
		}
		internal String _Date = null;
		/// <summary>
		/// <para>The size of the file.</para>
		/// </summary>
		public long Size {
			get {
				return _Size;
			}
		}
		internal long _Size = 0;
		/// <summary>
		/// <para>The URL to the specific version of the document.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String URL {
			get {
				return _URL;
			}
		}
		internal String _URL = null;
		/// <summary>
		/// <para>The version of the document.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Each version has a corresponding ID.
		/// </para>
		/// <para>
		/// For information on setting the encoding of this string, see the SetFromBytes methods in the class definition.
		/// </para>
		/// </remarks>
		public String Version {
			get {
				return _Version;
			}
		}
		internal String _Version = null;
	}
}

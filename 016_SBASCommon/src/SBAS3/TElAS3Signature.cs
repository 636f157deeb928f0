/*
 * AS3 signature settings object built on the shared S/MIME signature class; TElAS3Receipt uses it
 * as its signature. The nested MetaClass is one shared factory that reports this type and creates
 * instances for a given owner. Each overridden property reads or writes the matching inherited
 * field with no checks: certificate storage, compression flag, digest algorithm, enabled flag,
 * transfer encoding, chain inclusion, signing time and verification options.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TElAS3Signature : SBASCommon.TElASSMIMESignature
	{
		public override SBASCommon.TElASSignature.MetaClass GetMetaClass()
		{
			return TElAS3Signature.MetaClass.instance;
		}
		
		public TElAS3Signature(SBUtils.TSBControlBase AOwner) : base(AOwner)
		{
		}

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : SBASCommon.TElASSMIMESignature.MetaClass
		{
            /// <summary>
            /// Created once and shared by GetMetaClass and Instance.
            /// </summary>
            internal static readonly MetaClass instance = new MetaClass();

			protected internal MetaClass()
			{
			}
			
			public new static MetaClass Instance
			{
				get
				{
					return instance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElAS3Signature);
				}
			}

			public override Object @new(SBUtils.TSBControlBase AOwner)
			{
				return new TElAS3Signature(AOwner);
			}
		}
		
		protected internal override SBCustomCertStorage.TElCustomCertStorage CertStorage
		{
			get
			{
				return FCertStorage;
			}

			set
			{
				FCertStorage = value;
			}
		}
		
		protected internal override bool Compressed
		{
			get
			{
				return FCompressed;
			}

			set
			{
				FCompressed = value;
			}
		}
		
		/// <summary>
		/// TElAS3Receipt.Assign sets the underlying field directly from the request's digest
		/// algorithm and does not use this property.
		/// </summary>
		protected internal override SBASCommon.TSBASSignatureDigestAlgorithm DigestAlgorithm
		{
			get
			{
				return FDigestAlgorithm;
			}

			set
			{
				FDigestAlgorithm = value;
			}
		}
		
		protected internal override bool Enabled
		{
			get
			{
				return FEnabled;
			}

			set
			{
				FEnabled = value;
			}
		}
		
		protected internal override SBASCommon.TSBASSignatureTransferEncoding Encoding
		{
			get
			{
				return FEncoding;
			}

			set
			{
				FEncoding = value;
			}
		}
		
		protected internal override bool IncludeChain
		{
			get
			{
				return FIncludeChain;
			}

			set
			{
				FIncludeChain = value;
			}
		}
		
		protected internal override System.DateTime Time
		{
			get
			{
				return FTime;
			}

			set
			{
				FTime = value;
			}
		}
		
		/// <summary>
		/// Stored as a short with no range check.
		/// </summary>
		protected internal override short VerificationOptions
		{
			get
			{
				return FVerificationOptions;
			}

			set
			{
				FVerificationOptions = value;
			}
		}
	}
} // namespace

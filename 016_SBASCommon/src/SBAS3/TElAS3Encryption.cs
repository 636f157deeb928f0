/*
 * AS3 encryption settings object built on the shared S/MIME encryption class. The nested MetaClass
 * is one shared factory that reports this type and creates instances for a given owner, so code
 * that holds only the metaclass can build one. Each overridden property only reads or writes the
 * matching inherited field, with no checks: algorithm, key size, certificate storage, enabled flag
 * and transfer encoding.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TElAS3Encryption : SBASCommon.TElASSMIMEEncryption
	{
		public override SBASCommon.TElASEncryption.MetaClass GetMetaClass()
		{
			return TElAS3Encryption.MetaClass.instance;
		}
		
		public TElAS3Encryption(SBUtils.TSBControlBase AOwner) : base(AOwner)
		{
		}

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : SBASCommon.TElASSMIMEEncryption.MetaClass
		{
            /// <summary>
            /// Created once when the class initialises, and shared by GetMetaClass and Instance.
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
					return typeof(TElAS3Encryption);
				}
			}

			public override Object @new(SBUtils.TSBControlBase AOwner)
			{
				return new TElAS3Encryption(AOwner);
			}
		}
		
		protected internal override int Algorithm
		{
			get
			{
				return FAlgorithm;
			}

			set
			{
				FAlgorithm = value;
			}
		}
		
		protected internal override int BitsInKey
		{
			get
			{
				return FBitsInKey;
			}

			set
			{
				FBitsInKey = value;
			}
		}
		
		/// <summary>
		/// Stores the given storage reference as it is; the setter makes no copy.
		/// </summary>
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
		
		protected internal override SBASCommon.TSBASEncryptionTransferEncoding Encoding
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
	}
} // namespace

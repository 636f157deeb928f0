/*
 * Receipt request settings for AS3 that add the URL the receipt should go to, on top of the shared
 * AS receipt request. SetTargetURL reports an empty URL through DoError with a failure modifier
 * and keeps the old value, while the public URL property stores any value without checks.
 * ValidateSettings runs the base checks and then throws if no URL is set, so an empty or null URL
 * is caught there at the latest. Assign copies the URL from another AS3 request before the base
 * copies the shared fields.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TElAS3ReceiptRequest : SBASCommon.TElASReceiptRequest
	{
		/* protected methods */
		protected internal string FURL;
		
		protected internal override string GetTargetURL()
		{
			return FURL;
		}
		
		protected internal override void SetTargetURL(string URL)
		{
			// Only the empty string is caught here; null does not equal "" and is stored.
			if (URL == "")
			{
				DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_TARGET, "No receipt request destination address or URL specified", false, SBASCommon.TSBASDispositionModifier.dmFailure);
				return;
			}
			
			FURL = URL;
		}
		
		protected internal override void ValidateSettings(System.IO.Stream Data)
		{
			base.ValidateSettings(Data);
			
			// Null and empty both count as a missing URL.
			if (((FURL != null) ? FURL.Length : 0) == 0)
			{
				throw new SBASCommon.EElASReceiptRequestError("No receipt request destination address or URL specified", SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_TARGET, 0);
			}
		}
		
		/* public methods */
		public override void Assign(SBASCommon.TElASReceiptRequest Source)
		{
			// A source that is not an AS3 request leaves FURL unchanged; the base copies the
			// shared fields in either case.
			if ((Source is TElAS3ReceiptRequest))
			{
				FURL = (Source as TElAS3ReceiptRequest).FURL;
			}
			base.Assign(Source);
		}
		
		public override SBASCommon.TElASReceiptRequest.MetaClass GetMetaClass()
		{
			return TElAS3ReceiptRequest.MetaClass.instance;
		}
		
		public TElAS3ReceiptRequest() : base()
		{
		}

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : SBASCommon.TElASReceiptRequest.MetaClass
		{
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
					return typeof(TElAS3ReceiptRequest);
				}
			}

			public override Object @new()
			{
				return new TElAS3ReceiptRequest();
			}
		}
		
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
		
		protected internal override bool DigestAlgorithmOnly
		{
			get
			{
				return FDigestAlgorithmOnly;
			}

			set
			{
				FDigestAlgorithmOnly = value;
			}
		}
		
		protected internal override bool DigestAlgorithmRequired
		{
			get
			{
				return FDigestAlgorithmRequired;
			}

			set
			{
				FDigestAlgorithmRequired = value;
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
		
		protected internal override bool SignatureProtocolRequired
		{
			get
			{
				return FSignatureProtocolRequired;
			}

			set
			{
				FSignatureProtocolRequired = value;
			}
		}
		
		protected internal override bool Signed
		{
			get
			{
				return FSigned;
			}

			set
			{
				FSigned = value;
			}
		}
		
		/// <summary>
		/// Unlike SetTargetURL, this setter does not reject empty values.
		/// </summary>
		public string URL
		{
			get
			{
				return FURL;
			}

			set
			{
				FURL = value;
			}
		}
	}
} // namespace

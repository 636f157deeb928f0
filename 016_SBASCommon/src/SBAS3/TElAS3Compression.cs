/*
 * AS3 compression settings object built on the shared S/MIME compression class. Its nested
 * MetaClass is one shared factory that reports this type and creates instances for an owner. The
 * overridden properties read and write the inherited fields directly, except that writes to Level
 * go through SetLevel.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TElAS3Compression : SBASCommon.TElASSMIMECompression
	{
		public override SBASCommon.TElASCompression.MetaClass GetMetaClass()
		{
			return TElAS3Compression.MetaClass.instance;
		}
		
		public TElAS3Compression(SBUtils.TSBControlBase AOwner) : base(AOwner)
		{
		}

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : SBASCommon.TElASSMIMECompression.MetaClass
		{
            /// <summary>
            /// One shared factory instance, returned by both GetMetaClass and Instance.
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
					return typeof(TElAS3Compression);
				}
			}

			public override Object @new(SBUtils.TSBControlBase AOwner)
			{
				return new TElAS3Compression(AOwner);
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
		
		protected internal override SBASCommon.TSBASCompressionTransferEncoding Encoding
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
		
		protected internal override int Level
		{
			get
			{
				return FLevel;
			}

			set
			{
				// Goes through the inherited SetLevel instead of assigning FLevel directly.
				SetLevel(value);
			}
		}
	}
} // namespace

using System;
using System.Text;

using SBUtils;
using SBMIME;
using SBMIMEStream;
using SBASCommon;

namespace SBAS2
{
	/// <summary>
	/// This component manipulates the compression settings for AS2 messages.
	/// </summary>
	public class TElAS2Compression : TElASSMIMECompression
	{
		public override TElASCompression.MetaClass GetMetaClass()
		{
			return TElAS2Compression.MetaClass.Instance as TElASCompression.MetaClass;
		}

		public TElAS2Compression(TSBControlBase AOwner)
			: base(AOwner)
		{
		}

		public new class MetaClass
			: TElASSMIMECompression.MetaClass
		{
			public static new TElAS2Compression.MetaClass Instance
			{
				get	{ return TElAS2Compression.MetaClass.instance; }
			}

			#region Constructors and destructors

			protected internal MetaClass()
			{
			}

			internal static readonly TElAS2Compression.MetaClass instance = 
				new TElAS2Compression.MetaClass();

			#endregion

			#region Methods

			// Returns the actual class of an object.
			public override Type ActualType
			{
				get { return typeof(TElAS2Compression); }
			}

			/// <summary>
			/// Constructs an instance of TElAS2Compression class.
			/// </summary>
			/// <param name="AOwner"> The object that will own the constructed instance. </param>
			/// <returns> A new instance of this class. </returns>
			public override System.Object @new(TSBControlBase AOwner)
			{
				return  new TElAS2Compression(AOwner);
			}

			#endregion

		}

		#region Properties

		/// <summary>
		/// Specifies whether the compression procedure should be applied to the message by the compressor.
		/// </summary>
			override protected internal bool Enabled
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

		/// <summary>
		/// Specifies the encoding the compressor should use upon saving the message.
		/// </summary>
		override protected internal TSBASCompressionTransferEncoding Encoding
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

		/// <summary>
		/// Specifies compression level to use while saving the message (from 1 for lowest to 9 for highest).
		/// </summary>
			override protected internal int Level
		{
			get
			{
				return FLevel;
			}
			
			set
			{
				SetLevel(value);
			}
		}

		#endregion
	}
}

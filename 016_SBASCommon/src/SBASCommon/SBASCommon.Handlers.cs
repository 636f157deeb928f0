using System;
using System.Collections;
using SBUtils;

namespace SBASCommon
{
	/// <summary>What a signature hands its signing handlers.</summary>
	public class TElASMessageSigner : TSBDisposableBase
	{
	}

	/// <summary>The S/MIME signer behind a signature.</summary>
	public class TElASSMIMEMessageSigner : TElASMessageSigner
	{
		protected internal SBSMIMESignatures.TElSMIMEMessageSigner FSigner;
		public TElASSMIMEMessageSigner(SBSMIMESignatures.TElSMIMEMessageSigner ASigner) { FSigner = ASigner; }
		public SBSMIMESignatures.TElSMIMEMessageSigner Signer { get { return FSigner; } }
	}

	/// <summary>What a signature hands its verifying handlers: the verification's result.</summary>
	public class TElASMessageVerifier : TSBDisposableBase
	{
		protected internal int FResult;
		protected internal TElASMessageVerifier(int AResult) { FResult = AResult; }
		public int Result { get { return FResult; } set { FResult = value; } }
		public virtual MetaClass GetMetaClass() { return MetaClass.instance; }

		public class MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			protected internal MetaClass() { }
			public virtual Type ActualType { get { return typeof(TElASMessageVerifier); } }
			protected internal virtual object @new(int AResult) { return new TElASMessageVerifier(AResult); }
		}
	}

	/// <summary>What an encryption hands its decrypting handlers.</summary>
	public class TElASMessageDecryptor : TSBDisposableBase
	{
	}

	/// <summary>The S/MIME decryptor behind an encryption.</summary>
	public class TElASSMIMEMessageDecryptor : TElASMessageDecryptor
	{
		protected internal SBMessages.TElMessageDecryptor FDecryptor;
		public TElASSMIMEMessageDecryptor(SBMessages.TElMessageDecryptor ADecryptor) { FDecryptor = ADecryptor; }
		public SBMessages.TElMessageDecryptor Decryptor { get { return FDecryptor; } }
	}

	/// <summary>Orders errors most severe first (__Global.CompareErrors).</summary>
	public class TMessageErrorComparer : IComparer
	{
		public int Compare(object Item1, object Item2)
		{
			return __Global.CompareErrors(Item1, Item2);
		}
	}
}

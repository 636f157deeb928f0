using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using SBAS2;
using SBAS3;
using SBASCommon;
using SBCustomCertStorage;
using SBMIME;
using Xunit;

namespace Tests
{
	public class MessagingTests
	{
		static readonly X509Certificate2 A = Certificate("Partner A"), B = Certificate("Partner B"), C = Certificate("Partner C");
		static readonly byte[] Payload = Encoding.ASCII.GetBytes("UNB+UNOA:1+PARTNERA+PARTNERB+240101:1200+1'\r\nUNZ+1+1'");

		static X509Certificate2 Certificate(string Name)
		{
			RsaKeyPairGenerator Generator = new RsaKeyPairGenerator();
			Generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
			AsymmetricCipherKeyPair Keys = Generator.GenerateKeyPair();
			X509V3CertificateGenerator Made = new X509V3CertificateGenerator();
			Made.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(Name.GetHashCode() & 0x7fffffff));
			Made.SetIssuerDN(new X509Name("CN=" + Name));
			Made.SetSubjectDN(new X509Name("CN=" + Name));
			Made.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			Made.SetNotAfter(DateTime.UtcNow.AddDays(1));
			Made.SetPublicKey(Keys.Public);
			Pkcs12Store Store = new Pkcs12StoreBuilder().Build();
			Store.SetKeyEntry(Name, new AsymmetricKeyEntry(Keys.Private), new[] { new X509CertificateEntry(Made.Generate(new Asn1SignatureFactory("SHA256WITHRSA", Keys.Private))) });
			MemoryStream Pfx = new MemoryStream();
			Store.Save(Pfx, "test".ToCharArray(), new SecureRandom());
			return new X509Certificate2(Pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
		}

		static TElCustomCertStorage Storage(X509Certificate2 Certificate, bool WithKey)
		{
			TElCustomCertStorage Result = new TElCustomCertStorage();
			Result.Add(WithKey ? Certificate : new X509Certificate2(Certificate.RawData));
			return Result;
		}

		static T Outgoing<T>(T Message, bool Sign, bool Encrypt, bool Compress) where T : TElASMessage
		{
			Message.Subject = "Order";
			Message.FileName = "order.edi";
			((TElASSMIMESignature)Message.FSignature).CertStorage = Storage(A, true);
			Message.FSignature.Enabled = Sign;
			((TElASSMIMEEncryption)Message.FEncryption).CertStorage = Storage(B, false);
			Message.FEncryption.Enabled = Encrypt;
			Message.FCompression.Enabled = Compress;
			Message.FReceiptRequest.Enabled = true;
			Message.FReceiptRequest.Signed = true;
			return Message;
		}

		static T Incoming<T>(T Message, X509Certificate2 Own) where T : TElASMessage
		{
			((TElASSMIMEEncryption)Message.FEncryption).CertStorage = Storage(Own, true);
			((TElASSMIMESignature)Message.FSignature).CertStorage = Storage(A, false);
			return Message;
		}

		static byte[] Send(TElASMessage Message)
		{
			MemoryStream Wire = new MemoryStream();
			Message.Assemble(new MemoryStream(Payload), Wire);
			return Wire.ToArray();
		}

		static byte[] Read(TElASMessage Message, byte[] Wire)
		{
			MemoryStream Data = new MemoryStream();
			Message.Disassemble(new MemoryStream(Wire), Data);
			return Data.ToArray();
		}

		[Fact]
		public void As2MessagesComeBackSignedEncryptedCompressedAndAllThree()
		{
			foreach (bool[] Mode in new[] { new[] { false, false, false }, new[] { true, false, false }, new[] { false, true, false }, new[] { false, false, true }, new[] { true, true, true } })
			{
				TElAS2Message Sent = Outgoing(new TElAS2Message { AS2From = "Partner A", AS2To = "PartnerB" }, Mode[0], Mode[1], Mode[2]);
				byte[] Wire = Send(Sent);
				Assert.Equal(Mode[1], Encoding.ASCII.GetString(Wire).Contains("enveloped-data"));
				TElAS2Message Received = Incoming(new TElAS2Message(), B);
				Assert.Equal(Payload, Read(Received, Wire));
				Assert.Equal(0, Received.Errors.Count);
				Assert.Equal("Partner A|PartnerB|order.edi|Order", Received.AS2From + "|" + Received.AS2To + "|" + Received.FileName + "|" + Received.Subject);
				Assert.Equal(Mode[0], Received.FSignature.Enabled);
				Assert.Equal(Mode[2], Received.FCompression.Enabled);
				Assert.Equal(Sent.ContentDigest, Received.ContentDigest);
				Assert.True(Received.FReceiptRequest.Signed);
			}
		}

		[Fact]
		public void As3MessageComesBackWithItsNamesAndAReceiptAddress()
		{
			TElAS3Message Sent = Outgoing(new TElAS3Message { AS3From = "PartnerA", AS3To = "PartnerB" }, true, true, true);
			((TElAS3ReceiptRequest)Sent.FReceiptRequest).FURL = "mailto:as3@a.example";
			byte[] Wire = Send(Sent);
			StringAssert(Wire, "AS3-From: PartnerA", "AS3-Version: 1.1", "Disposition-Notification-To: mailto:as3@a.example");
			TElAS3Message Received = Incoming(new TElAS3Message(), B);
			Assert.Equal(Payload, Read(Received, Wire));
			Assert.Equal("PartnerA>PartnerB", Received.AS3From + ">" + Received.AS3To);
			Assert.Equal(0, Received.Errors.Count);

			Sent.FReceiptRequest.Enabled = true;
			((TElAS3ReceiptRequest)Sent.FReceiptRequest).FURL = "";
			Assert.Throws<EElASReceiptRequestError>(() => Send(Sent));
		}

		static void StringAssert(byte[] Wire, params string[] Lines)
		{
			string Text = Encoding.ASCII.GetString(Wire);
			foreach (string Line in Lines)
				Assert.Contains(Line + "\r\n", Text);
		}

		[Fact]
		public void ReceiptAnswersTheMessageWithSwappedNamesItsIdAndMic()
		{
			TElAS2Message Sent = Outgoing(new TElAS2Message { AS2From = "PartnerA", AS2To = "PartnerB" }, true, false, false);
			Sent.FReceiptRequest.FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
			TElAS2Message Received = Incoming(new TElAS2Message(), B);
			Read(Received, Send(Sent));

			TElAS2Receipt Receipt = new TElAS2Receipt();
			Receipt.Assign(Received);
			((TElASSMIMESignature)Receipt.FSignature).CertStorage = Storage(B, true);
			Receipt.Text = "Received.";
			MemoryStream Wire = new MemoryStream();
			Receipt.Assemble(Wire);
			Assert.Contains("Disposition: automatic-action/MDN-sent-automatically; processed\r\n", Encoding.ASCII.GetString(Wire.ToArray()));

			TElAS2Receipt Answer = new TElAS2Receipt();
			((TElASSMIMESignature)Answer.FSignature).CertStorage = Storage(B, false);
			Answer.Disassemble(new MemoryStream(Wire.ToArray()));
			Assert.Equal("PartnerB>PartnerA", Answer.AS2From + ">" + Answer.AS2To);
			Assert.Equal(Sent.MessageID, Answer.OriginalMessageID);
			Assert.Equal(Sent.ContentDigest, Answer.ReceivedContentDigest);
			Assert.Equal(TSBASSignatureDigestAlgorithm.sdaMD5, Answer.FReceivedContentDigestAlgorithm);
			Assert.Equal(16, Sent.ContentDigest.Length);
			Assert.Equal("PartnerB|Received.|" + TSBASDispositionStatus.dsProcessed, Answer.FinalRecipient + "|" + Answer.Text + "|" + Answer.Errors.Status);
			Assert.True(Answer.FSignature.Enabled);
			Assert.Equal(0, Answer.Errors.Count);
		}

		[Fact]
		public void TamperingAWrongKeyAndBadNamesGiveTheLibrarysErrors()
		{
			byte[] Wire = Send(Outgoing(new TElAS2Message { AS2From = "PartnerA", AS2To = "PartnerB" }, true, false, false));
			Wire[Encoding.ASCII.GetString(Wire).IndexOf("UNZ")] = (byte)'X';
			TElAS2Message Tampered = Incoming(new TElAS2Message(), B);
			Read(Tampered, Wire);
			Assert.Equal(TSBASDispositionModifier.dmError, Tampered.Errors.Modifier);
			Assert.NotEqual(-1, Tampered.Errors.IndexOf(8213));

			TElAS2Receipt Receipt = new TElAS2Receipt();
			Receipt.Assign(Tampered);
			Receipt.FSignature.Enabled = false;
			MemoryStream ReceiptWire = new MemoryStream();
			Receipt.Assemble(ReceiptWire);
			TElAS2Receipt Answer = new TElAS2Receipt();
			Answer.Disassemble(new MemoryStream(ReceiptWire.ToArray()));
			Assert.Equal(TSBASDispositionModifier.dmError, Answer.Errors.First().Modifier);

			byte[] Sealed = Send(Outgoing(new TElAS2Message { AS2From = "PartnerA", AS2To = "PartnerB" }, false, true, false));
			EElASMessageError WrongKey = Assert.Throws<EElASMessageError>(() => Read(Incoming(new TElAS2Message(), C), Sealed));
			Assert.Equal(10035, WrongKey.ErrorCode);

			EElAS2MessageError BadName = Assert.Throws<EElAS2MessageError>(() => Send(Outgoing(new TElAS2Message { AS2From = "Partner\u00e9", AS2To = "PartnerB" }, false, false, false)));
			Assert.Equal(9992, BadName.ErrorCode);
			byte[] Unsigned = Send(Outgoing(new TElAS2Message { AS2From = "PartnerA", AS2To = "PartnerB" }, false, false, false));
			TElAS2Message Reader = new TElAS2Message();
			Read(Reader, Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(Unsigned).Replace("AS2-To: PartnerB", "AS2-To: ")));
			Assert.Equal(9993, Reader.Errors[0].Code);
		}

		[Fact]
		public void NamesAreQuotedDequotedAndValidated()
		{
			Assert.Equal("\"Partner \\\"A\\\"\"", SBAS2.__Global.QuoteAS2Name("Partner \"A\""));
			Assert.Equal("Partner \"A\"", SBAS2.__Global.DequoteAS2Name("\"Partner \\\"A\\\"\""));
			Assert.Equal("PartnerA", SBAS2.__Global.QuoteAS2Name("PartnerA"));
			Assert.Equal("\"\\\"A\\\" B\"", SBAS2.__Global.QuoteAS2Name("\"A\" B"));
			Assert.Equal("\"\\\"A\\\" B\"", SBAS3.__Global.QuoteAS3Name("\"A\" B"));
			Assert.False(SBAS2.__Global.ValidAS2Name(new string('a', 129)));
			Assert.False(SBAS2.__Global.ValidAS2Name("tab\tname"));
			Assert.Equal("Partner A", SBAS3.__Global.DequoteAS3Name(SBAS3.__Global.QuoteAS3Name("Partner A")));
			Assert.False(SBAS3.__Global.ValidAS3Name(""));
		}

		[Fact]
		public void ReceiptRequestHeaderSavesAndLoadsItsOptions()
		{
			TElAS3ReceiptRequest Request = new TElAS3ReceiptRequest { FURL = "mailto:mdn@a.example", FEnabled = true, FSigned = true, FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5, FDigestAlgorithmRequired = true, FDigestAlgorithmOnly = true };
			TElMessageHeader Header = new TElMessageHeader();
			Request.Save(Header);
			TElMessageHeader Parsed = TElMessageHeader.Read(new MemoryStream(Written(Header)));
			TElAS3ReceiptRequest Loaded = new TElAS3ReceiptRequest();
			Loaded.Load(Parsed);
			Assert.Equal("mailto:mdn@a.example|True|True|sdaMD5|True|True", Loaded.FURL + "|" + Loaded.FEnabled + "|" + Loaded.FSigned + "|" + Loaded.FDigestAlgorithm + "|" + Loaded.FDigestAlgorithmRequired + "|" + Loaded.FDigestAlgorithmOnly);

			int Code = 0;
			Loaded.FOnError = (s, c, d, critical, m) => Code = c;
			TElMessageHeader Odd = new TElMessageHeader();
			Odd.AddField("Disposition-Notification-To", "mailto:mdn@a.example", false);
			Odd.AddField("Disposition-Notification-Options", "nothing", false);
			Loaded.Load(Odd);
			Assert.Equal(10019, Code);
			Code = 0;
			Loaded.Load(TElMessageHeader.Read(new MemoryStream(Encoding.ASCII.GetBytes("Disposition-Notification-To: mailto:mdn@a.example\r\nDisposition-Notification-Options: signed-receipt-protocol=required , pkcs7-signature; signed-receipt-micalg=optional, sha1\r\n\r\n"))));
			Assert.Equal(0, Code);
		}

		static byte[] Written(TElMessageHeader Header)
		{
			MemoryStream Stream = new MemoryStream();
			Header.Write(Stream, true);
			return Stream.ToArray();
		}

		[Fact]
		public void ErrorListSortsMostSevereFirstAndFindsByCode()
		{
			TElASMessageErrorList Errors = new TElASMessageErrorList();
			Errors.Add(1, "w", "warning", TSBASDispositionModifier.dmWarning);
			Errors.Add(2, "f", "failure", TSBASDispositionModifier.dmFailure);
			Errors.Add(3, "e", "error", TSBASDispositionModifier.dmError);
			Assert.Equal(TSBASDispositionStatus.dsFailed, Errors.Status);
			Errors.Sort();
			Assert.Equal("2 3 1", Errors[0].Code + " " + Errors[1].Code + " " + Errors[2].Code);
			Assert.Equal(1, Errors.IndexOf(3));
			Assert.Equal(-1, Errors.IndexOf(9));
			Errors.Clear();
			Assert.Null(Errors.First());
			Assert.Equal(TSBASDispositionModifier.dmWarning, Errors.Modifier);
		}
	}
}

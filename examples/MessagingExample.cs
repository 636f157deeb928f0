// AS2/AS3 messaging (016): two partners' certificates are made here; a payload goes out signed, encrypted,
// compressed and all three, with a signed receipt request, is read back by the partner, and answered with a
// signed receipt whose MIC is checked; then a tampered message and a wrong key give the library's errors.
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
using SBASCommon;
using SBCustomCertStorage;

namespace Examples
{
	static class MessagingExample
	{
		public static int Run(string[] args)
		{
			X509Certificate2 A = MakeCertificate("Partner A"), B = MakeCertificate("Partner B"), C = MakeCertificate("Partner C");
			byte[] Payload = Encoding.ASCII.GetBytes("ISA*00*          *00*          *ZZ*PARTNERA       *ZZ*PARTNERB       *240101*1200*U*00401*000000001*0*P*>~");
			foreach (string Protocol in new[] { "AS2", "AS3" })
			{
				foreach (string Mode in new[] { "signed", "encrypted", "compressed", "signed+encrypted+compressed" })
				{
					TElASMessage Sent = NewMessage(Protocol, Mode, A, B);
					MemoryStream Wire = new MemoryStream();
					Sent.Assemble(new MemoryStream(Payload), Wire);
					TElASMessage Received = NewReader(Protocol, B, A);
					MemoryStream Data = new MemoryStream();
					Received.Disassemble(new MemoryStream(Wire.ToArray()), Data);
					TElASReceipt Receipt = Protocol == "AS2" ? (TElASReceipt)new SBAS2.TElAS2Receipt() : new SBAS3.TElAS3Receipt();
					Receipt.Assign(Received);
					((TElASSMIMESignature)Receipt.FSignature).CertStorage = Storage(B);
					Receipt.Text = "The message was received.";
					MemoryStream ReceiptWire = new MemoryStream();
					Receipt.Assemble(ReceiptWire);
					TElASReceipt Answer = Protocol == "AS2" ? (TElASReceipt)new SBAS2.TElAS2Receipt() : new SBAS3.TElAS3Receipt();
					((TElASSMIMESignature)Answer.FSignature).CertStorage = Storage(B.RawData);
					Answer.Disassemble(new MemoryStream(ReceiptWire.ToArray()));
					Console.WriteLine(Protocol + " " + Mode + ": " + Wire.Length + " bytes, payload " + (Encoding.ASCII.GetString(Data.ToArray()) == Encoding.ASCII.GetString(Payload) ? "intact" : "DIFFERS") +
						", errors " + Received.Errors.Count + "; receipt " + Answer.Errors.Status + " for " + Answer.OriginalMessageID + ", MIC " +
						(Convert.ToBase64String(Answer.ReceivedContentDigest) == Convert.ToBase64String(Sent.ContentDigest) ? "matches" : "DIFFERS"));
				}
			}

			TElASMessage Signed = NewMessage("AS2", "signed", A, B);
			MemoryStream Tampered = new MemoryStream();
			Signed.Assemble(new MemoryStream(Payload), Tampered);
			byte[] Bytes = Tampered.ToArray();
			int At = Encoding.ASCII.GetString(Bytes).IndexOf("PARTNERB");
			Bytes[At] = (byte)'X';
			TElASMessage Reader = NewReader("AS2", B, A);
			Reader.Disassemble(new MemoryStream(Bytes), new MemoryStream());
			Console.WriteLine("tampered: " + Reader.Errors[0].Code + " " + Reader.Errors[0].Modifier + ": " + Reader.Errors[0].Description);

			TElASMessage Encrypted = NewMessage("AS2", "encrypted", A, B);
			MemoryStream Sealed = new MemoryStream();
			Encrypted.Assemble(new MemoryStream(Payload), Sealed);
			try { NewReader("AS2", C, A).Disassemble(new MemoryStream(Sealed.ToArray()), new MemoryStream()); }
			catch (EElASMessageError Error) { Console.WriteLine("wrong key: " + Error.ErrorCode + ": " + Error.Message); }

			Console.WriteLine("names: " + SBAS2.__Global.QuoteAS2Name("Partner A") + " " + SBAS2.__Global.DequoteAS2Name("\"Partner A\"") + " " + SBAS2.__Global.ValidAS2Name("PartnerA") + " " + SBAS3.__Global.ValidAS3Name(""));
			return 0;
		}

		static TElASMessage NewMessage(string Protocol, string Mode, X509Certificate2 Sender, X509Certificate2 Recipient)
		{
			TElASMessage Message;
			if (Protocol == "AS2")
				Message = new SBAS2.TElAS2Message { AS2From = "PartnerA", AS2To = "PartnerB" };
			else
				Message = new SBAS3.TElAS3Message { AS3From = "PartnerA", AS3To = "PartnerB" };
			Message.Subject = "Invoice 1";
			Message.FileName = "invoice.edi";
			Message.ContentType = "application/edi-x12";
			Message.FSignature.Enabled = Mode.Contains("signed");
			((TElASSMIMESignature)Message.FSignature).CertStorage = Storage(Sender);
			Message.FEncryption.Enabled = Mode.Contains("encrypted");
			((TElASSMIMEEncryption)Message.FEncryption).CertStorage = Storage(Recipient.RawData);
			Message.FCompression.Enabled = Mode.Contains("compressed");
			Message.FReceiptRequest.Enabled = true;
			Message.FReceiptRequest.Signed = true;
			if (Protocol == "AS3")
				((SBAS3.TElAS3ReceiptRequest)Message.FReceiptRequest).FURL = "mailto:as3@partner-a.example";
			return Message;
		}

		static TElASMessage NewReader(string Protocol, X509Certificate2 Own, X509Certificate2 Partner)
		{
			TElASMessage Message = Protocol == "AS2" ? (TElASMessage)new SBAS2.TElAS2Message() : new SBAS3.TElAS3Message();
			((TElASSMIMEEncryption)Message.FEncryption).CertStorage = Storage(Own);
			((TElASSMIMESignature)Message.FSignature).CertStorage = Storage(Partner.RawData);
			return Message;
		}

		static TElCustomCertStorage Storage(X509Certificate2 Certificate)
		{
			TElCustomCertStorage Result = new TElCustomCertStorage();
			Result.Add(Certificate);
			return Result;
		}

		static TElCustomCertStorage Storage(byte[] PublicPart) { return Storage(new X509Certificate2(PublicPart)); }

		// A self-signed RSA certificate with its key (BouncyCastle: Mono has no CertificateRequest).
		static X509Certificate2 MakeCertificate(string Name)
		{
			RsaKeyPairGenerator Generator = new RsaKeyPairGenerator();
			Generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
			AsymmetricCipherKeyPair Keys = Generator.GenerateKeyPair();
			X509V3CertificateGenerator Certificate = new X509V3CertificateGenerator();
			Certificate.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(DateTime.Now.Ticks));
			Certificate.SetIssuerDN(new X509Name("CN=" + Name));
			Certificate.SetSubjectDN(new X509Name("CN=" + Name));
			Certificate.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			Certificate.SetNotAfter(DateTime.UtcNow.AddYears(1));
			Certificate.SetPublicKey(Keys.Public);
			Org.BouncyCastle.X509.X509Certificate Made = Certificate.Generate(new Asn1SignatureFactory("SHA256WITHRSA", Keys.Private));
			Pkcs12Store Store = new Pkcs12StoreBuilder().Build();
			Store.SetKeyEntry(Name, new AsymmetricKeyEntry(Keys.Private), new[] { new X509CertificateEntry(Made) });
			MemoryStream Pfx = new MemoryStream();
			Store.Save(Pfx, "example".ToCharArray(), new SecureRandom());
			return new X509Certificate2(Pfx.ToArray(), "example", X509KeyStorageFlags.Exportable);
		}
	}
}

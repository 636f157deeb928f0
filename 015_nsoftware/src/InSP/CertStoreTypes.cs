/*
 * Names thirteen certificate store kinds as integers 0 to 12, most paired as file and blob
 * variants.
 */
namespace nsoftware.InSP{
	public enum CertStoreTypes {
		cstUser = 0,
		cstMachine = 1,
		cstPFXFile = 2,
		cstPFXBlob = 3,
		cstJKSFile = 4,
		cstJKSBlob = 5,
		cstPEMKeyFile = 6,
		cstPEMKeyBlob = 7,
		cstPublicKeyFile = 8,
		cstPublicKeyBlob = 9,
		cstSSHPublicKey = 10,
		cstP7BFile = 11,
		cstP7BBlob = 12,
	}

}

/*
 * Names four proxy SSL modes as the integers 0 to 3, psAutomatic first.
 */
namespace nsoftware.InSP{
	public enum ProxySSLTypes {
		psAutomatic = 0,
		psAlways = 1,
		psNever = 2,
		psTunnel = 3,
	}

}

/*
 * Names six proxy authentication schemes as integers, with authNone at 3 rather than 0.
 */
namespace nsoftware.InSP{
	public enum ProxyAuthSchemes {
		authBasic = 0,
		authDigest = 1,
		authProprietary = 2,
		authNone = 3,
		authNtlm = 4,
		authNegotiate = 5,
	}

}

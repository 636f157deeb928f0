/*
 * Names five authentication schemes as integers, with authNone at 3, not 0.
 */
namespace nsoftware.InSP{
	public enum SpdocumentsAuthSchemes {
		authBasic = 0,
		authDigest = 1,
		authProprietary = 2,
		authNone = 3,
		authNtlm = 4,
	}

}

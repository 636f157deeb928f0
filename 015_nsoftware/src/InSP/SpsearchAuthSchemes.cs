/*
 * Names five authentication schemes as integers, placing authNone at 3, not 0.
 */
namespace nsoftware.InSP{
	public enum SpsearchAuthSchemes {
		authBasic = 0,
		authDigest = 1,
		authProprietary = 2,
		authNone = 3,
		authNtlm = 4,
	}

}

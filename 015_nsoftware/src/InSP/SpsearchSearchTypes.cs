/*
 * Names two search types: stString as 0 and stMSSQLFT as 1.
 */
namespace nsoftware.InSP{
	public enum SpsearchSearchTypes {
		stString = 0,
		stMSSQLFT = 1,
	}

}

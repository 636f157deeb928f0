/*
 * Names three sort orders: sbNone 0, sbAscending 1, sbDescending 2.
 */
namespace nsoftware.InSP{
	public enum TSortBies {
		sbNone = 0,
		sbAscending = 1,
		sbDescending = 2,
	}

}

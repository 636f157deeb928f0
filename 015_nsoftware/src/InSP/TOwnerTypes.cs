/*
 * Names two owner types: otUser as 0 and otGroup as 1.
 */
namespace nsoftware.InSP{
	public enum TOwnerTypes {
		otUser = 0,
		otGroup = 1,
	}

}

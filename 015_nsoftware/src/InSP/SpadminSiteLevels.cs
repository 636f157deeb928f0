/*
 * Names two site levels: slSiteCollection as 0 and slSite as 1.
 */
namespace nsoftware.InSP{
	public enum SpadminSiteLevels {
		slSiteCollection = 0,
		slSite = 1,
	}

}

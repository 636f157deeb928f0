/*
 * Names thirteen web template choices as consecutive integers, from wtTeamSite at 0 through
 * wtCustomSite at 12.
 */
namespace nsoftware.InSP{
	public enum TWebTemplates {
		wtTeamSite = 0,
		wtBlankSite = 1,
		wtDocumentWorkspace = 2,
		wtBasicMeetingWorkspace = 3,
		wtBlankMeetingWorkspace = 4,
		wtDecisionMeetingWorkspace = 5,
		wtSocialMeetingWorkspace = 6,
		wtMultipageMeetingWorkspace = 7,
		wtBlogSite = 8,
		wtWikiSite = 9,
		wtBasicGroupWorkSite = 10,
		wtBlankGroupWorkSite = 11,
		wtCustomSite = 12,
	}

}

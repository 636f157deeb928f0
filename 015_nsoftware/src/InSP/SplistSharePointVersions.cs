namespace nsoftware.InSP{
	public enum SplistSharePointVersions {
		spvWSS2007 = 0,
		spvMOSS2007 = 1,
		spvSharePointFoundation2010 = 2,
		spvSharePointServer2010 = 3,
	}

}

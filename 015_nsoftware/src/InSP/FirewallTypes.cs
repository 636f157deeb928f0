/*
 * Names four firewall types as the integers 0 to 3, starting with fwNone.
 */
namespace nsoftware.InSP{
	public enum FirewallTypes {
		fwNone = 0,
		fwTunnel = 1,
		fwSOCKS4 = 2,
		fwSOCKS5 = 3,
	}

}

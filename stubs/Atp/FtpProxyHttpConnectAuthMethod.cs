// Stand-in for the Atp component library's Atp.Net.FtpProxyHttpConnectAuthMethod (not served by any registry).
namespace Atp.Net
{
	public enum FtpProxyHttpConnectAuthMethod
	{
		Basic = 0,
		Ntlm = 1
	}
}

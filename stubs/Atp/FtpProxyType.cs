// Stand-in for the Atp component library's Atp.Net.FtpProxyType (not served by any registry).
namespace Atp.Net
{
	public enum FtpProxyType
	{
		None = 0,
		Socks4 = 1,
		Socks4a = 2,
		Socks5 = 3,
		HttpConnect = 4
	}
}

// Stand-in for the Atp component library's Atp.Net.SecurityMode (not served by any registry).
namespace Atp.Net
{
	public enum SecurityMode
	{
		None = 0,
		Implicit = 1,
		Explicit = 2
	}
}

// Stand-in for the Atp component library's Atp.Compression.CompressionLevel (not served by any registry).
// Its values are the zlib compression levels 0 (none) to 9 (best); 1 is the fastest.
namespace Atp.Compression
{
	public enum CompressionLevel
	{
	}
}

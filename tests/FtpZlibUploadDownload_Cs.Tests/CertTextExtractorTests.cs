/*
 * Checks that Extract maps each attribute of one subject string, S for state and E for email
 * included, to its out parameter, whose order differs from the order in the subject.
 */
using FtpSamples.Security;
using Xunit;

namespace FtpSamples
{
	public class CertTextExtractorTests
	{
		[Fact]
		public void ExtractFillsEveryField()
		{
			string commonName, countryCode, state, city, organization, unit, email;
			CertTextExtractor.Extract("CN=ftp.example.test, OU=Ops, O=Example Org, L=Austin, S=Texas, C=US, E=admin@example.test", out commonName, out countryCode, out state, out city, out organization, out unit, out email);
			Assert.Equal(new[] { "ftp.example.test", "US", "Texas", "Austin", "Example Org", "Ops", "admin@example.test" }, new[] { commonName, countryCode, state, city, organization, unit, email });
		}
	}
}

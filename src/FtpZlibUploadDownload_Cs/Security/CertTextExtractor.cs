/*
 * Splits a comma-separated distinguished-name string into seven out values, choosing the target by
 * the key before each '=' and leaving any unmatched field empty.
 */
using System;

namespace FtpSamples.Security
{
	static class CertTextExtractor
	{
		public static void Extract(string name, out string commonName, out string countryCode, out string state, out string city, out string organization, out string unit, out string email)
		{
			// Every output starts empty, so keys missing from the name come back as empty strings,
			// and a repeated key keeps its last value.
			commonName = countryCode = state = city = organization = unit = email = string.Empty;

			string[] words = name.Split(new char[] { ',' });
			string[] entries;

			foreach (string word in words)
			{
				// Only leading spaces are trimmed, so "O=Acme, OU=Dev" yields ["OU","Dev"]. A
				// value holding a comma or '=' is cut at that character.
				entries = word.TrimStart(new char[] { ' ' }).Split(new char[] { '=' });

				switch (entries[0])
				{
					case "CN":
						commonName = entries[1];
						break;
					case "C":
						countryCode = entries[1];
						break;
					case "S":
						state = entries[1];
						break;
					case "L":
						city = entries[1];
						break;
					case "O":
						organization = entries[1];
						break;
					case "OU":
						unit = entries[1];
						break;
					case "E":
						email = entries[1];
						break;
				}
			}
		}
	}
}

/*
 * Keeps Name=Value settings in Settings.txt beside the application. The whole file is reread on
 * every call and rewritten on every save, so nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FtpSamples
{
	static class Util
	{
		private static readonly string _fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.txt");

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(_fileName))
			{
				foreach (string line in File.ReadAllLines(_fileName))
				{
					// Lines without '=' or starting with it are skipped, and a later duplicate
					// name overwrites an earlier one.
					int pos = line.IndexOf('=');
					if (pos > 0)
					{
						values[line.Substring(0, pos)] = line.Substring(pos + 1);
					}
				}
			}
			return values;
		}

		public static void SaveProperty(string name, object value)
		{
			Dictionary<string, string> values = Load();
			values[name] = Convert.ToString(value);
			File.WriteAllLines(_fileName, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static object GetProperty(string name, object defaultValue)
		{
			string value;
			return Load().TryGetValue(name, out value) ? value : defaultValue;
		}

		public static int GetIntProperty(string name, int defaultValue)
		{
			int value;
			// A missing name becomes an empty string, which fails to parse, so missing and
			// non-numeric values both give the default.
			return int.TryParse(GetProperty(name, string.Empty).ToString(), out value) ? value : defaultValue;
		}
	}
}

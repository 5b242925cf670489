/*
 * Tests the LoadConfig defaults when no settings file exists, and a save and load round trip.
 * Parallel runs are turned off for the whole assembly because every test shares the one
 * Settings.txt.
 */
using System;
using System.IO;
using Atp.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FtpSamples
{
	public class LoginInfoTests
	{
		[Fact]
		public void LoadConfigWithoutSettingsFileGivesDefaults()
		{
			// Deleting the file makes every value come from LoadConfig's defaults.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.txt"));
			LoginInfo info = LoginInfo.LoadConfig();
			Assert.Equal(21, info.FtpPort);
			Assert.True(info.PasvMode);
			Assert.Equal(1080, info.ProxyPort);
			Assert.Equal(1, (int)info.CompressionLevel);
			Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "Compressed.zlib", info.LocalFileDownload);
		}

		[Fact]
		public void SavedValuesComeBackFromLoadConfig()
		{
			// The file is not cleared first, so this test starts from whatever earlier tests left,
			// and it checks only the four values it changes.
			LoginInfo info = LoginInfo.LoadConfig();
			info.FtpServer = "ftp.example.test";
			info.FtpPort = 2121;
			info.PasvMode = false;
			info.SecurityMode = SecurityMode.Explicit;
			info.SaveConfig();
			LoginInfo loaded = LoginInfo.LoadConfig();
			Assert.Equal("ftp.example.test", loaded.FtpServer);
			Assert.Equal(2121, loaded.FtpPort);
			Assert.False(loaded.PasvMode);
			Assert.Equal(SecurityMode.Explicit, loaded.SecurityMode);
		}
	}
}

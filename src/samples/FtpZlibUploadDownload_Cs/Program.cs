/*
 * Command-line sample that moves one file over FTP and applies zlib on the local side. A download
 * is compressed as it is written to disk, and an upload is inflated from a local zlib file before
 * it is sent. Main first saves every Name=Value argument into the settings store, then loads the
 * full configuration from it, so values given once carry over to later runs. CreateClient builds
 * the client from that configuration, optionally through a proxy, and hooks ShowCertificate to
 * decide on TLS certificates.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Atp.Net;
using FluentFTP;
using FluentFTP.Client.BaseClient;
using FluentFTP.Proxy.SyncProxy;
using FtpSamples.Security;

namespace FtpSamples
{
	static class Program
	{
		public static int Main(string[] args)
		{
			// Rejects a missing or unknown command and any later argument that has no '='.
			// FindIndex starts at index 1, so when only the command is given it searches nothing
			// and returns -1.
			if (args.Length == 0 || (args[0] != "download" && args[0] != "upload") || Array.FindIndex(args, 1, arg => !arg.Contains('=')) >= 0)
			{
				Console.WriteLine("Usage: FtpZlibUploadDownload_Cs download|upload [Name=Value ...]");
				return 1;
			}

			for (int i = 1; i < args.Length; i++)
			{
				// Splits at the first '=', so a value may itself contain '=': "Password=a=b" saves
				// "a=b". An argument such as "=x" gives an empty name, which is written but
				// skipped when the settings are read back.
				int pos = args[i].IndexOf('=');
				Util.SaveProperty(args[i].Substring(0, pos), args[i].Substring(pos + 1));
			}
			// Loading has to come after the saves above so that the new arguments override the
			// stored ones.
			LoginInfo info = LoginInfo.LoadConfig();
			info.SaveConfig();

			try
			{
				using (FtpClient client = CreateClient(info))
				{
					client.Connect();
					if (args[0] == "download")
					{
						// File.Create truncates an existing file. A ZLibStream built with options
						// compresses, so the bytes DownloadStream writes reach disk compressed at
						// the configured level. The inner using disposes the ZLibStream before the
						// file, which lets the last compressed bytes be written first.
						using (FileStream file = File.Create(info.LocalFileDownload))
						using (ZLibStream zlib = new ZLibStream(file, new ZLibCompressionOptions { CompressionLevel = (int)info.CompressionLevel }))
						{
							Console.WriteLine("Downloaded: " + client.DownloadStream(zlib, info.RemoteFileDownload));
						}
					}
					else
					{
						// The local file must already hold zlib data. It is inflated as it is read
						// and the plain bytes are uploaded. Disposing the ZLibStream also closes
						// the file it wraps.
						using (ZLibStream zlib = new ZLibStream(File.OpenRead(info.LocalFileUpload), CompressionMode.Decompress))
						{
							Console.WriteLine("Uploaded: " + client.UploadStream(zlib, info.RemoteFileUpload));
						}
					}
				}
				return 0;
			}
			catch (Exception ex)
			{
				// Any failure, including connect, login or file errors, prints only the message
				// and gives exit code 1.
				Console.WriteLine(ex.Message);
				return 1;
			}
		}

		/// <summary>
		/// The proxy profile is filled every time but is used only for the four proxy types. Any
		/// other ProxyType value, None included, connects straight to the FTP server.
		/// </summary>
		private static FtpClient CreateClient(LoginInfo info)
		{
			FtpProxyProfile proxy = new FtpProxyProfile
			{
				ProxyHost = info.ProxyServer,
				ProxyPort = info.ProxyPort,
				ProxyCredentials = new NetworkCredential(info.ProxyUser, info.ProxyPassword, info.ProxyDomain),
				FtpHost = info.FtpServer,
				FtpPort = info.FtpPort,
				FtpCredentials = new NetworkCredential(info.UserName, info.Password)
			};
			FtpClient client;
			switch (info.ProxyType)
			{
				case FtpProxyType.Socks4:
					client = new FtpClientSocks4Proxy(proxy);
					break;
				case FtpProxyType.Socks4a:
					client = new FtpClientSocks4aProxy(proxy);
					break;
				case FtpProxyType.Socks5:
					client = new FtpClientSocks5Proxy(proxy);
					break;
				case FtpProxyType.HttpConnect:
					client = new FtpClientHttp11Proxy(proxy);
					break;
				default:
					client = new FtpClient(info.FtpServer, info.UserName, info.Password, info.FtpPort);
					break;
			}

			client.Config.DataConnectionType = info.PasvMode ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
			if (info.Utf8Encoding)
			{
				client.Encoding = Encoding.UTF8;
			}
			// The cast goes by number, so each SecurityMode value maps to the FtpEncryptionMode
			// with the same number.
			client.Config.EncryptionMode = (FtpEncryptionMode)info.SecurityMode;
			client.Config.EncryptAuthenticationOnly = info.ClearCommandChannel;
			// An empty Certificate setting means no client certificate. Otherwise the setting is
			// read as a PKCS#12 file with no password.
			if (info.Certificate != string.Empty)
			{
				client.Config.ClientCertificates.Add(X509CertificateLoader.LoadPkcs12FromFile(info.Certificate, null));
			}
			client.ValidateCertificate += ShowCertificate;
			return client;
		}

		/// <summary>
		/// Prints the subject fields, then accepts without asking any certificate that has no
		/// policy errors. Otherwise the user must type exactly "y"; "Y", "yes" or end of input
		/// (ReadLine returns null) reject it.
		/// </summary>
		private static void ShowCertificate(BaseFtpClient control, FtpSslValidationEventArgs e)
		{
			string commonName, countryCode, state, city, organization, unit, email;
			CertTextExtractor.Extract(e.Certificate.Subject, out commonName, out countryCode, out state, out city, out organization, out unit, out email);
			Console.WriteLine("Common name: " + commonName);
			Console.WriteLine("Organization: " + organization);
			Console.WriteLine("Unit: " + unit);
			Console.WriteLine("City: " + city);
			Console.WriteLine("State: " + state);
			Console.WriteLine("Country: " + countryCode);
			Console.WriteLine("Email: " + email);
			if (e.PolicyErrors == SslPolicyErrors.None)
			{
				e.Accept = true;
			}
			else
			{
				Console.Write("Accept this certificate? (y/n) ");
				e.Accept = Console.ReadLine() == "y";
			}
		}
	}
}

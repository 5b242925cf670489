/*
 * Holds the connection, file, transfer, proxy and security settings for an FTP zlib
 * upload/download sample and persists them through Util's property store. SaveConfig writes each
 * setting under a string key. LoadConfig builds a fresh instance by reading those same keys back,
 * supplying a default for each one. Several keys differ from the property names ("PASVMode",
 * "Encoding", "Security", "CCC"), so a key renamed in one method must be renamed in the other, or
 * the value silently falls back to its default.
 */
using System;
using System.Text;
using Atp.Net;
using Atp.Compression;

namespace FtpSamples
{
	/// <summary>
	/// Plain settings holder whose properties only read and write their backing fields, with no
	/// validation. Checks happen, if at all, where the values are used.
	/// </summary>
	public class LoginInfo
	{
		private string _server;
		private int _port;
		private string _username;
		private string _password;
		private string _remoteFileDownload;
		private string _localFileDownload;
		private string _remoteFileUpload;
		private string _localFileUpload;
		private bool _pasvMode;
		private bool _utf8Encoding;
		private CompressionLevel _compressionLevel;
		private string _proxyServer;
		private int _proxyPort;
		private string _proxyUser;
		private string _proxyPassword;
		private string _proxyDomain;
		private FtpProxyType _proxyType;
		private FtpProxyHttpConnectAuthMethod _proxyMethod;
		private SecurityMode _securityMode;
		private string _certificate;
		private bool _ccc;

		public string FtpServer
		{
			get
			{
				return _server;
			}
			set
			{
				_server = value;
			}
		}

		public int FtpPort
		{
			get
			{
				return _port;
			}
			set
			{
				_port = value;
			}
		}

		public string UserName
		{
			get
			{
				return _username;
			}
			set
			{
				_username = value;
			}
		}

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		public string RemoteFileDownload
		{
			get
			{
				return _remoteFileDownload;
			}
			set
			{
				_remoteFileDownload = value;
			}
		}

		public string LocalFileDownload
		{
			get
			{
				return _localFileDownload;
			}
			set
			{
				_localFileDownload = value;
			}
		}

		public string RemoteFileUpload
		{
			get
			{
				return _remoteFileUpload;
			}
			set
			{
				_remoteFileUpload = value;
			}
		}

		public string LocalFileUpload
		{
			get
			{
				return _localFileUpload;
			}
			set
			{
				_localFileUpload = value;
			}
		}

		public bool PasvMode
		{
			get
			{
				return _pasvMode;
			}
			set
			{
				_pasvMode = value;
			}
		}

		public bool Utf8Encoding
		{
			get
			{
				return _utf8Encoding;
			}
			set
			{
				_utf8Encoding = value;
			}
		}

		public CompressionLevel CompressionLevel
		{
			get
			{
				return _compressionLevel;
			}
			set
			{
				_compressionLevel = value;
			}
		}

		public string ProxyServer
		{
			get
			{
				return _proxyServer;
			}
			set
			{
				_proxyServer = value;
			}
		}

		public int ProxyPort
		{
			get
			{
				return _proxyPort;
			}
			set
			{
				_proxyPort = value;
			}
		}

		public string ProxyUser
		{
			get
			{
				return _proxyUser;
			}
			set
			{
				_proxyUser = value;
			}
		}

		public string ProxyPassword
		{
			get
			{
				return _proxyPassword;
			}
			set
			{
				_proxyPassword = value;
			}
		}

		public string ProxyDomain
		{
			get
			{
				return _proxyDomain;
			}
			set
			{
				_proxyDomain = value;
			}
		}

		public FtpProxyType ProxyType
		{
			get
			{
				return _proxyType;
			}
			set
			{
				_proxyType = value;
			}
		}

		public FtpProxyHttpConnectAuthMethod ProxyMethod
		{
			get
			{
				return _proxyMethod;
			}
			set
			{
				_proxyMethod = value;
			}
		}

		public SecurityMode SecurityMode
		{
			get
			{
				return _securityMode;
			}
			set
			{
				_securityMode = value;
			}
		}

		public string Certificate
		{
			get
			{
				return _certificate;
			}
			set
			{
				_certificate = value;
			}
		}

		public bool ClearCommandChannel
		{
			get
			{
				return _ccc;
			}
			set
			{
				_ccc = value;
			}
		}

		/// <summary>
		/// Writes every property to the store. Enum values are saved as their underlying ints so
		/// LoadConfig can cast them back, and booleans are saved as bool.
		/// </summary>
		public void SaveConfig()
		{
			Util.SaveProperty("FtpServer", FtpServer);
			Util.SaveProperty("FtpPort", FtpPort);
			Util.SaveProperty("UserName", UserName);
			Util.SaveProperty("Password", Password);
			Util.SaveProperty("RemoteFileDownload", RemoteFileDownload);
			Util.SaveProperty("LocalFileDownload", LocalFileDownload);
			Util.SaveProperty("RemoteFileUpload", RemoteFileUpload);
			Util.SaveProperty("LocalFileUpload", LocalFileUpload);
			// The boolean keys are read back by comparing text with "True" exactly, so a stored
			// "true" in another case would load as false.
			Util.SaveProperty("PASVMode", PasvMode);
			Util.SaveProperty("Encoding", Utf8Encoding);
			Util.SaveProperty("ProxyServer", ProxyServer);
			Util.SaveProperty("ProxyPort", ProxyPort);
			Util.SaveProperty("ProxyUser", ProxyUser);
			Util.SaveProperty("ProxyPassword", ProxyPassword);
			Util.SaveProperty("ProxyDomain", ProxyDomain);
			// Enums are stored as ints. A reordered or renumbered enum would change which member
			// an existing saved value maps to.
			Util.SaveProperty("ProxyType", (int)ProxyType);
			Util.SaveProperty("ProxyMethod", (int)ProxyMethod);
			Util.SaveProperty("Certificate", Certificate);
			Util.SaveProperty("Security", (int)SecurityMode);
			Util.SaveProperty("CCC", ClearCommandChannel);
			Util.SaveProperty("CompressionLevel", (int)_compressionLevel);
		}

		/// <summary>
		/// Creates a new instance on each call rather than updating an existing one. Each missing
		/// key gets the default shown on its line.
		/// </summary>
		public static LoginInfo LoadConfig()
		{
			LoginInfo info = new LoginInfo();
			info.FtpServer = (string)Util.GetProperty("FtpServer", string.Empty);
			// Integer settings go through GetIntProperty. The FTP port defaults to 21 and the
			// proxy port to 1080.
			info.FtpPort = Util.GetIntProperty("FtpPort", 21);
			info.UserName = (string)Util.GetProperty("UserName", string.Empty);
			info.Password = (string)Util.GetProperty("Password", string.Empty);
			info.RemoteFileDownload = (string)Util.GetProperty("RemoteFileDownload", @"/Uncompressed.dat");
			// Local paths default to Compressed.zlib appended to the application's base directory.
			// Remote paths default to /Uncompressed.dat at the server root.
			info.LocalFileDownload = (string)Util.GetProperty("LocalFileDownload", AppDomain.CurrentDomain.BaseDirectory + @"Compressed.zlib");
			info.RemoteFileUpload = (string)Util.GetProperty("RemoteFileUpload", @"/Uncompressed.dat");
			info.LocalFileUpload = (string)Util.GetProperty("LocalFileUpload", AppDomain.CurrentDomain.BaseDirectory + @"Compressed.zlib");
			// PASVMode and CCC are compared through ToString(), whereas Encoding is cast to string
			// first. PASVMode defaults to on; Encoding and CCC default to off.
			info.PasvMode = Util.GetProperty("PASVMode", "True").ToString() == "True";
			info.Utf8Encoding = (string)Util.GetProperty("Encoding", "False") == "True";
			info.ProxyServer = (string)Util.GetProperty("ProxyServer", string.Empty);
			info.ProxyPort = Util.GetIntProperty("ProxyPort", 1080);
			info.ProxyUser = (string)Util.GetProperty("ProxyUser", string.Empty);
			info.ProxyPassword = (string)Util.GetProperty("ProxyPassword", string.Empty);
			info.ProxyDomain = (string)Util.GetProperty("ProxyDomain", string.Empty);
			// Stored ints are cast straight back to the enums without a range check, so any int
			// loads. The 0 defaults select whichever member has value 0.
			info.ProxyType = (FtpProxyType)Util.GetIntProperty("ProxyType", 0);
			info.ProxyMethod = (FtpProxyHttpConnectAuthMethod)Util.GetIntProperty("ProxyMethod", 0);
			info.Certificate = (string)Util.GetProperty("Certificate", string.Empty);
			info.SecurityMode = (SecurityMode)Util.GetIntProperty("Security", 0);
			info.ClearCommandChannel = Util.GetProperty("CCC", "False").ToString() == "True";
			// Compression level defaults to the CompressionLevel value 1 when the key is absent.
			info.CompressionLevel = (CompressionLevel)Util.GetIntProperty("CompressionLevel", 1);

			return info;
		}

	}
}

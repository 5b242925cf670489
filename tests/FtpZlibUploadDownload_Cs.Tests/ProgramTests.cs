/*
 * Runs Program.Main end to end against a local pyftpdlib server. A download must produce a zlib
 * file that inflates to the served data, an upload of that file must recreate the data on the
 * server, and a wrong password must give exit code 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace FtpSamples
{
	public class ProgramTests
	{
		[Fact]
		public void DownloadCompressesAndUploadDecompresses()
		{
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.txt"));
			string dir = Directory.CreateTempSubdirectory().FullName;
			byte[] data = new byte[100000];
			new Random(1).NextBytes(data);
			File.WriteAllBytes(Path.Combine(dir, "data.bin"), data);
			string zlib = Path.Combine(dir, "local.zlib");
			// Binding port 0 picks a free port, which is then released so the server can take it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using (Process server = Process.Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + dir + " -u user -P pass"))
			{
				try
				{
					// Polls up to 100 times at 100 ms intervals, about 10 seconds, until the
					// server accepts connections.
					for (int i = 0; i < 100 && !CanConnect(port); i++)
						Thread.Sleep(100);

					Assert.Equal(0, Program.Main(new[] { "download", "FtpServer=127.0.0.1", "FtpPort=" + port, "UserName=user", "Password=pass", "RemoteFileDownload=/data.bin", "LocalFileDownload=" + zlib, "LocalFileUpload=" + zlib, "RemoteFileUpload=/copy.bin", "CompressionLevel=9" }));
					MemoryStream inflated = new MemoryStream();
					using (ZLibStream stream = new ZLibStream(File.OpenRead(zlib), CompressionMode.Decompress))
						stream.CopyTo(inflated);
					Assert.Equal(data, inflated.ToArray());

					// With no arguments this call relies on the settings the download saved, so
					// LocalFileUpload points at local.zlib and RemoteFileUpload at /copy.bin.
					Assert.Equal(0, Program.Main(new[] { "upload" }));
					Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "copy.bin")));

					// Only the password changes, and the other saved settings still reach the same
					// server.
					Assert.Equal(1, Program.Main(new[] { "download", "Password=wrong" }));
				}
				finally
				{
					server.Kill();
				}
			}
		}

		private static bool CanConnect(int port)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Dispose();
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}

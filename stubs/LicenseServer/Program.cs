// A stand-in for the program's licence server, which can't be had. It listens on a loopback port,
// reached as an HTTP proxy through the window's proxy fields, and answers every request with the
// single action "nolic": it always refuses and makes no key.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LicenseServer
{
	public static class Program
	{
		private const string Refusal = "[{\"action\":\"nolic\"}]";

		/// <summary>Serves on 127.0.0.1 at the port given (3002 when none is) until the process ends.</summary>
		public static void Main(string[] args)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 3002);
			listener.Start();
			Console.WriteLine("Licence server stand-in listening on " + listener.LocalEndpoint);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Task.Run(() => Answer(client));
			}
		}

		private static void Answer(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					int length = 0;
					string line;
					while ((line = ReadLine(stream)) != "")
					{
						if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
						{
							length = int.Parse(line.Substring(15).Trim());
						}
						if (line.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase))
						{
							Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
						}
					}
					for (int read = 0; read < length && stream.ReadByte() >= 0; read++)
					{
					}
					Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + Refusal.Length + "\r\nConnection: close\r\n\r\n" + Refusal);
				}
				catch (IOException)
				{
				}
			}
		}

		private static string ReadLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n')
			{
				if (b != '\r')
				{
					line.Append((char)b);
				}
			}
			if (b < 0 && line.Length == 0)
			{
				throw new IOException("Connection closed");
			}
			return line.ToString();
		}

		private static void Write(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}

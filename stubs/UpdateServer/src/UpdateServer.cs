// Stand-in for the vendor's update server, which is not here (see README, "Stand-ins").
// Serves on http://127.0.0.1:<port>/ what updatemanager asks for, computed from a catalogue folder of patch files
// named <product>_<major>.<minor>.<sub>_<platform>.exe (release notes, if any, beside it as the same name .html):
//   GET /<product>/<major>/<minor>/<sub>/updatemanager.xml  the newest newer patch per platform of that product
//   GET /patches/<file>                                     a file of the catalogue
// Error codes in the reply: 1 (in <product>) no newer patch, 2 (top level) product not in the catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace UpdateServer
{
	public class UpdateServer
	{
		class Patch
		{
			public string File, Product, Platform;
			public Version Version;
		}

		readonly string catalogue;
		readonly HttpListener listener = new HttpListener();

		public UpdateServer(string catalogue, int port)
		{
			this.catalogue = Path.GetFullPath(catalogue);
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		static int Main(string[] args)
		{
			int port;
			if (args.Length != 2 || !Int32.TryParse(args[0], out port) || !Directory.Exists(args[1]))
			{
				Console.Error.WriteLine("usage: UpdateServer <port> <catalogue folder>");
				return 1;
			}
			new UpdateServer(args[1], port).Start();
			Console.WriteLine("Update server on http://127.0.0.1:{0}/ serving {1}", port, args[1]);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public void Start()
		{
			listener.Start();
			Thread thread = new Thread(delegate()
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						ThreadPool.QueueUserWorkItem(delegate { answer(context); });
					}
				}
				catch (Exception) { }                           //  Stopped
			});
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
				int major, minor, sub;
				byte[] body;
				if (parts.Length == 2 && parts[0] == "patches" && File.Exists(Path.Combine(catalogue, Path.GetFileName(parts[1]))))
				{
					body = File.ReadAllBytes(Path.Combine(catalogue, Path.GetFileName(parts[1])));
					response.ContentType = "application/octet-stream";
				}
				else if (parts.Length == 5 && parts[4] == "updatemanager.xml" && Int32.TryParse(parts[1], out major)
					&& Int32.TryParse(parts[2], out minor) && Int32.TryParse(parts[3], out sub))
				{
					string baseUrl = "http://" + context.Request.Url.Authority + "/patches/";
					body = Encoding.UTF8.GetBytes(reply(parts[0], new Version(major, minor, sub), baseUrl));
					response.ContentType = "text/xml";
				}
				else
				{
					response.StatusCode = 404;
					body = new byte[0];
				}
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
				response.Close();
			}
			catch (Exception)
			{
				response.Abort();                               //  Client went away
			}
		}

		List<Patch> readCatalogue()
		{
			List<Patch> patches = new List<Patch>();
			foreach (string file in Directory.GetFiles(catalogue, "*.exe"))
			{
				string[] fields = Path.GetFileNameWithoutExtension(file).Split('_');
				Version version;
				if (fields.Length >= 3 && Version.TryParse(fields[fields.Length - 2], out version)
					&& version.Build >= 0 && version.Revision < 0)
				{
					patches.Add(new Patch
					{
						File = Path.GetFileName(file),
						Product = String.Join("_", fields, 0, fields.Length - 2),
						Version = version,
						Platform = fields[fields.Length - 1]
					});
				}
			}
			return patches;
		}

		string reply(string product, Version installed, string baseUrl)
		{
			List<Patch> patches = readCatalogue().Where(p => String.Equals(p.Product, product, StringComparison.OrdinalIgnoreCase)).ToList();
			StringWriter text = new StringWriter();
			using (XmlTextWriter xml = new XmlTextWriter(text))
			{
				xml.Formatting = Formatting.Indented;
				xml.WriteStartElement("response");
				xml.WriteElementString("errorCode", patches.Count == 0 ? "2" : "0");
				xml.WriteStartElement("products");
				List<Patch> newest = patches.Where(p => p.Version > installed).GroupBy(p => p.Platform.ToLowerInvariant())
					.Select(g => g.OrderBy(p => p.Version).Last()).ToList();
				if (patches.Count > 0 && newest.Count == 0)
				{
					xml.WriteStartElement("product");
					xml.WriteElementString("name", product);
					xml.WriteElementString("errorCode", "1");
					xml.WriteEndElement();
				}
				foreach (Patch patch in newest)
				{
					xml.WriteStartElement("product");
					xml.WriteElementString("name", patch.Product);
					xml.WriteElementString("errorCode", "0");
					xml.WriteElementString("majorVersion", patch.Version.Major.ToString());
					xml.WriteElementString("minorVersion", patch.Version.Minor.ToString());
					xml.WriteElementString("subVersion", patch.Version.Build.ToString());
					xml.WriteElementString("platform", patch.Platform);
					xml.WriteElementString("binaryPath", baseUrl + Uri.EscapeDataString(patch.File));
					string notes = Path.ChangeExtension(patch.File, ".html");
					if (File.Exists(Path.Combine(catalogue, notes)))
					{
						xml.WriteElementString("releaseNotesPath", baseUrl + Uri.EscapeDataString(notes));
					}
					xml.WriteElementString("update_available", "1");
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
				xml.WriteEndElement();
			}
			return text.ToString();
		}
	}
}

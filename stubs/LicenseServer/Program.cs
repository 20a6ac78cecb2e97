// Stand-in for the licence server, which cannot be had here. It listens on 127.0.0.1 at the port
// that the program's App.config names in ServerAddress, reads each posted body as a key
// validation request (Email, KeyCode, HddID, MacID, ProcID, ProductCode) and always refuses it:
// HTTP 200 with {"Status": ..., "Data": reason}. It never reports success and repeats no field
// it was sent.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

internal static class Program
{
	private static readonly string[] RequestFields = { "Email", "KeyCode", "HddID", "MacID", "ProcID", "ProductCode" };

	private static void Main()
	{
		string config = Path.Combine(AppContext.BaseDirectory, "Activation.config");
		string address = XDocument.Load(config).Descendants("add")
			.First(setting => (string)setting.Attribute("key") == "ServerAddress").Attribute("value").Value;
		string port = address.Substring(address.LastIndexOf(':') + 1);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Licence server stand-in listening on 127.0.0.1:" + port + "; it refuses every key.");
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string reason = Refuse(body);
			Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + ": " + reason);
			byte[] answer = JsonSerializer.SerializeToUtf8Bytes(new { Status = "Refused", Data = reason });
			context.Response.StatusCode = 200;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}

	private static string Refuse(string body)
	{
		// A body that is not JSON leaves the element undefined, and is refused below as any other.
		JsonElement request = default;
		try
		{
			request = JsonDocument.Parse(body).RootElement;
		}
		catch (JsonException)
		{
		}
		if (request.ValueKind != JsonValueKind.Object
			|| request.EnumerateObject().Any(field => !RequestFields.Contains(field.Name))
			|| !request.TryGetProperty("KeyCode", out JsonElement key))
		{
			return "The request is not a key validation request.";
		}
		if (key.ValueKind != JsonValueKind.String || key.GetString().Trim().Length == 0)
		{
			return "No activation key was given.";
		}
		return "The activation key is not valid.";
	}
}

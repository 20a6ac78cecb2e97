/*
 * Exercises the activation client against real HttpListener servers on 127.0.0.1. It covers
 * WebHelper.FetchResponse's GET, PostJson's error text when nothing answers, the request the
 * activation button sends, how the form shows a refusal, and how the form loads a saved
 * registration. Private form fields are read through TestSupport's reflection helpers. Tests that
 * write the HKCU registry tree clear it in finally blocks, so later tests start empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using static Activation.Tests.TestSupport;

namespace Activation.Tests
{
    public class ActivationTests
    {
        /// <summary>
        /// Writes the body as UTF-8 and closes the response; closing ends the exchange, so the
        /// client receives its answer.
        /// </summary>
        private static void Answer(HttpListenerContext context, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        [Fact]
        public void FetchResponseGetsTheListenersAnswer()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                string method = null;
                // The server side runs as a continuation, so it can record the method and answer
                // while the test thread is inside FetchResponse.
                Task served = server.GetContextAsync().ContinueWith(got =>
                {
                    method = got.Result.Request.HttpMethod;
                    Answer(got.Result, "pong");
                });
                WebHelper.FetchResponse("http://127.0.0.1:" + port + "/ping");
                served.Wait(10000);
                Assert.Equal("GET", method);
                // FetchResponse's result is read from its private static field responseText.
                Assert.Equal("pong", typeof(WebHelper).GetField("responseText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            }
        }

        [Fact]
        public void PostJsonWithNoServerReturnsTheErrorTextWithTheException()
        {
            // Nothing listens at this address, so the post fails, and the WebException's text is
            // expected inside the error wrapper checked below.
            string result = WebHelper.PostJson(StringTable.GetString67(), new WebHelper.KeyValidationRequest());
            Assert.StartsWith(StringTable.GetString1071() + "\"" + StringTable.GetString1072() + "\"", result);
            Assert.Contains(typeof(WebException).FullName, result);
            Assert.EndsWith("\"" + StringTable.GetString1075(), result);
        }

        [Fact]
        public void ActivationButtonPostsTheKeyAndShowsTheServersRefusal()
        {
            SaveRegistration("Test User", "user@example.test");
            try
            {
                using (HttpListener server = new HttpListener())
                {
                    server.Prefixes.Add(StringTable.GetString1065() + AppConfig.ServerAddress + StringTable.GetString1066());
                    server.Start();
                    // The context is requested before the click, so the post can be awaited by
                    // polling IsCompleted.
                    Task<HttpListenerContext> posted = server.GetContextAsync();
                    ActivationForm form = MyServices.Forms.GetActivationForm();
                    form.Show();
                    Get<TextBox>(form, "_activationCodeTextBox").Text = "KEY-1234";
                    Get<Button>(form, "_btnActivation").PerformClick();
                    // The wait panel is up right after the click while the server has not yet
                    // answered, so the post does not finish inside the click.
                    Assert.True(Get<Panel>(form, "_waitPanel").Visible);
                    List<string> shown = new List<string>();
                    // Pumps this thread's messages until the request arrives; any message box
                    // opened meanwhile is recorded and closed.
                    PumpUntil(() => posted.IsCompleted, shown);

                    HttpListenerRequest request = posted.Result.Request;
                    Assert.Equal("/" + StringTable.GetString67(), request.Url.AbsolutePath);
                    Assert.Equal(StringTable.GetString1068(), request.Headers[StringTable.GetString1067()]);
                    Assert.Equal(AppConfig.RequestHeaderValue, request.Headers[StringTable.GetString1069()]);
                    JObject body = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                    Assert.Equal("KEY-1234", (string)body["KeyCode"]);
                    Assert.Equal("user@example.test", (string)body["Email"]);
                    Assert.Equal(AppConfig.ProductCode, (string)body["ProductCode"]);
                    Assert.Equal(AppConfig.HddId, (string)body["HddID"]);
                    Assert.Equal(AppConfig.MacId, (string)body["MacID"]);
                    Assert.Equal(AppConfig.ProcId, (string)body["ProcID"]);

                    // A refusal in the Status and Data shape; the form is expected to show only
                    // Data, in one message box, and then hide the wait panel.
                    Answer(posted.Result, "{\"Status\": \"Refused\", \"Data\": \"Refused by the test\"}");
                    PumpUntil(() => shown.Count > 0, shown);
                    Assert.Equal(new[] { "Refused by the test" }, shown);
                    Assert.False(Get<Panel>(form, "_waitPanel").Visible);
                    form.Close();
                }
            }
            finally
            {
                ClearRegistry();
            }
        }

        [Fact]
        public void LoadShowsTheSavedRegistrationOnly()
        {
            ClearRegistry();
            try
            {
                // Pass 0 runs with the registry cleared and expects empty boxes. The registration
                // saved after it makes pass 1 show the name, the email, and GetString65 followed
                // by HddId.
                for (int saved = 0; saved < 2; saved++)
                {
                    // The form shown in the last pass was closed, so this call gets a new form,
                    // which loads the registry again.
                    ActivationForm form = MyServices.Forms.GetActivationForm();
                    form.Show();
                    Assert.Equal(saved == 1 ? "Test User" : "", Get<TextBox>(form, "_txtName").Text);
                    Assert.Equal(saved == 1 ? "user@example.test" : "", Get<TextBox>(form, "_txtEmail").Text);
                    Assert.Equal(saved == 1 ? StringTable.GetString65() + AppConfig.HddId : "", Get<TextBox>(form, "_machineIdTextBox").Text);
                    form.Close();
                    SaveRegistration("Test User", "user@example.test");
                }
            }
            finally
            {
                ClearRegistry();
            }
        }
    }
}

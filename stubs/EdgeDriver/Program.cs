// Stand-in for Microsoft Edge's WebDriver (no Edge here). It listens where Selenium asks
// (--port) and passes every WebDriver request to Debian's chromedriver, rewriting the new-session
// request so that the Edge session runs in headless Chromium. /shutdown ends both.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace EdgeDriverStandIn
{
    /// <summary>
    /// Main takes requests from the listener one at a time and forwards each on a pool thread. It
    /// stops taking them once chromedriver has exited or after a /shutdown request has been passed
    /// on. Every command-line option except --port is ignored.
    /// </summary>
    static class Program
    {
        static readonly string[] ChromiumArgs =
        {
            "--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run",
            "--disable-background-networking", "--disable-component-update", "--disable-sync",
            "--disable-dev-shm-usage",
        };

        static int Main(string[] args)
        {
            string portArg = args.FirstOrDefault(a => a.StartsWith("--port="));
            int port = portArg != null ? int.Parse(portArg.Substring(7)) : 9515;
            int chromePort = FreePort();

            Process chromedriver = Process.Start(new ProcessStartInfo("chromedriver", "--port=" + chromePort) { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Kill(chromedriver);
            string target = "http://127.0.0.1:" + chromePort;

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();

            while (!chromedriver.HasExited)
            {
                HttpListenerContext context = listener.GetContext();
                bool shutdown = context.Request.Url.AbsolutePath.TrimEnd('/') == "/shutdown";
                ThreadPool.QueueUserWorkItem(_ => Forward(context, target));
                if (shutdown)
                {
                    chromedriver.WaitForExit(5000);
                    break;
                }
            }
            Thread.Sleep(200);
            Kill(chromedriver);
            return 0;
        }

        static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        static void Kill(Process process)
        {
            try { if (!process.HasExited) process.Kill(); } catch (Exception) { }
        }

        /// <summary>
        /// Passes one request to chromedriver and its answer back, waiting for chromedriver to
        /// listen when it has only just started.
        /// </summary>
        static void Forward(HttpListenerContext context, string target)
        {
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = context.Request.Url.PathAndQuery;
                if (context.Request.HttpMethod == "POST" && path.TrimEnd('/') == "/session") body = AsChromeSession(body);

                HttpWebResponse response = null;
                for (int attempt = 0; response == null; attempt++)
                {
                    var request = (HttpWebRequest)WebRequest.Create(target + path);
                    request.Method = context.Request.HttpMethod;
                    request.Timeout = request.ReadWriteTimeout = 300000;
                    try
                    {
                        if (request.Method != "GET" && request.Method != "DELETE")
                        {
                            byte[] data = Encoding.UTF8.GetBytes(body);
                            request.ContentType = "application/json; charset=utf-8";
                            using (Stream stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
                        }
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
                    catch (WebException) when (attempt < 50) { Thread.Sleep(100); }
                }

                using (response)
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    context.Response.ContentType = response.ContentType;
                    using (Stream stream = response.GetResponseStream()) stream.CopyTo(context.Response.OutputStream);
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                byte[] error = Encoding.UTF8.GetBytes(new JObject { ["value"] = new JObject { ["error"] = "unknown error", ["message"] = ex.Message } }.ToString());
                context.Response.OutputStream.Write(error, 0, error.Length);
            }
            context.Response.Close();
        }

        /// <summary>
        /// An Edge new-session request as a Chromium one: browserName chrome, the Edge options as
        /// goog:chromeOptions with Chromium's binary and the headless flags.
        /// </summary>
        static string AsChromeSession(string body)
        {
            JObject request = JObject.Parse(body);
            var capabilities = request["capabilities"] as JObject;
            if (capabilities == null) return body;

            var sets = (capabilities["firstMatch"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (capabilities["alwaysMatch"] is JObject always) sets.Add(always);
            foreach (JObject caps in sets)
            {
                if ((string)caps["browserName"] == "MicrosoftEdge") caps["browserName"] = "chrome";
                if (caps["browserName"] == null && caps["ms:edgeOptions"] == null) continue;

                var options = caps["ms:edgeOptions"] as JObject ?? new JObject();
                caps.Remove("ms:edgeOptions");
                var chromeArgs = options["args"] as JArray ?? new JArray();
                foreach (string arg in ChromiumArgs.Where(a => !chromeArgs.Any(x => (string)x == a))) chromeArgs.Add(arg);
                options["args"] = chromeArgs;
                // Any binary named in the Edge options is overwritten, so the session always runs
                // this Chromium and never the browser that the test asked for.
                options["binary"] = "/usr/bin/chromium";
                caps["goog:chromeOptions"] = options;
            }
            return request.ToString();
        }
    }
}

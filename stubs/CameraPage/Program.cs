// Stand-in for the EVRETIA400 camera's settings page (a device). Serves, on 127.0.0.1 at the
// port given on the command line, the page "SB Admin - disp" with one form of selects; a submit
// (POST) stores the chosen options, which the next load shows selected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace CameraPage
{
    static class Program
    {
        static readonly string[] Levels10 = Enumerable.Range(0, 10).Select(i => "LEVEL" + i).ToArray();
        static readonly string[] Levels11 = Enumerable.Range(0, 11).Select(i => "LEVEL" + i).ToArray();
        static readonly string[] OnOff = { "Disable", "Enable" };

        /// <summary>
        /// The camera's selects in page order, with their options.
        /// </summary>
        static readonly Dictionary<string, string[]> Selects = new Dictionary<string, string[]>
        {
            { "input-flip", OnOff },
            { "input-mirror", OnOff },
            { "input-brightness", Levels11 },
            { "input-activevi", OnOff },
            { "input-ctrg-shading", Levels10 },
            { "input-ctrg-sense", Levels11 },
            { "input-showgrid", OnOff },
        };

        static readonly Dictionary<string, string> Selected = Selects.ToDictionary(s => s.Key, s => s.Value[0]);

        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Camera page on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (context.Request.HttpMethod == "POST")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var form = HttpUtility.ParseQueryString(body);
                    foreach (string id in Selects.Keys.Where(id => Selects[id].Contains(form[id])))
                    {
                        Selected[id] = form[id];
                    }
                }
                byte[] page = Encoding.UTF8.GetBytes(Page());
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
        }

        static string Page()
        {
            var html = new StringBuilder("<!DOCTYPE html>\n<html>\n<head><title>SB Admin - disp</title></head>\n<body>\n<form method=\"post\" action=\"/\">\n");
            foreach (var select in Selects)
            {
                html.AppendFormat("<label for=\"{0}\">{0}</label>\n<select id=\"{0}\" name=\"{0}\">\n", select.Key);
                foreach (string option in select.Value)
                {
                    html.AppendFormat("<option value=\"{0}\"{1}>{0}</option>\n", option, option == Selected[select.Key] ? " selected" : "");
                }
                html.Append("</select><br>\n");
            }
            return html.Append("<input type=\"submit\" value=\"Apply\">\n</form>\n</body>\n</html>\n").ToString();
        }
    }
}

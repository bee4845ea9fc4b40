// Stand-in for the OEM's proxy web service and the error-report page: an HTTP server on 127.0.0.1
// that unwraps the SOAP messages the program posts and answers each message type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace OemService
{
    internal static class Program
    {
        private static string _data = ".";

        private static void Main(string[] args)
        {
            int port = 8085;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--data") _data = args[i + 1];
            }
            Directory.CreateDirectory(_data);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => { context.Cancel = true; listener.Stop(); });
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Handle(context);
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string reply;
            context.Response.ContentType = "text/xml; charset=utf-8";
            if (context.Request.Url.AbsolutePath.EndsWith("/webrequests/default.aspx", StringComparison.OrdinalIgnoreCase))
            {
                // 004's error report: keep it, answer a short text.
                Directory.CreateDirectory(Path.Combine(_data, "errorreports"));
                File.WriteAllText(Path.Combine(_data, "errorreports", Next() + ".xml"), body);
                context.Response.ContentType = "text/plain";
                reply = "Report received";
            }
            else
            {
                try
                {
                    reply = Replies.Answer(body);
                }
                catch (ProxyFault fault)
                {
                    context.Response.StatusCode = 500;
                    reply = Replies.Fault(fault.Number, fault.Message, fault.Information);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    reply = Replies.Fault("200", "The request could not be processed.", ex.Message);
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + context.Response.StatusCode);
        }

        /// <summary>A file of the data folder, else of the stand-in's own folder.</summary>
        internal static string Find(string name)
        {
            string path = Path.Combine(_data, name);
            return File.Exists(path) ? path : Path.Combine(AppContext.BaseDirectory, name);
        }

        /// <summary>The next number handed out (authorisations, claims, attachments, reports).</summary>
        internal static string Next()
        {
            string path = Path.Combine(_data, "counter.txt");
            int number = (File.Exists(path) ? int.Parse(File.ReadAllText(path)) : 0) + 1;
            File.WriteAllText(path, number.ToString());
            return number.ToString("D8");
        }

        /// <summary>Tab-separated records kept in the data folder.</summary>
        internal static void Append(string name, params string[] fields)
        {
            File.AppendAllText(Path.Combine(_data, name), string.Join("\t", fields.Select(f => f.Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' '))) + "\n");
        }

        internal static IEnumerable<string[]> Records(string name)
        {
            string path = Path.Combine(_data, name);
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][];
        }
    }

    /// <summary>A fault the service answers in its SOAP fault form.</summary>
    internal class ProxyFault : Exception
    {
        internal readonly string Number, Information;

        internal ProxyFault(string number, string fault, string information) : base(fault)
        {
            Number = number;
            Information = information;
        }
    }
}

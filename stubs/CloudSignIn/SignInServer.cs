// Stand-in for the cloud sign-in service that AccountInfo.GetSignObject calls through
// CommonHttpHlper.GetSignCodeObj (part 002). Plain: an HTTP listener on loopback taking the POSTed
// CloundStruct.LoginParam JSON, checking its sign the way CommonFunction.GetLoginSign computes it
// (over every field but sign), then the account and password against the accounts it holds.
// Answers a CloundStruct.CloundReceiveDataNew: code 0 with an AccountInfoRespon, or
// code 10001 "sign error" / 10002 "account or password wrong" / 10000 "bad request".
// CloudSignIn.exe [--port 8800] [--path /api/login] account:password ...  (stops on Enter or when stdin closes)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using DeviceCommon;
using Newtonsoft.Json;

namespace CloudSignIn
{
    public class SignInServer : IDisposable
    {
        public const int BadRequest = 10000;
        public const int SignError = 10001;
        public const int AccountError = 10002;

        /// <summary>account → password</summary>
        public readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public readonly int Port;
        public readonly string Path;
        /// <summary>URL to give CommonHttpHlper.strLoginURL</summary>
        public string Url { get { return "http://127.0.0.1:" + Port + Path; } }
        public Action<string> Log;

        private HttpListener listener;
        private Thread worker;
        private long nextUserId = 1000;

        public SignInServer(int port, string path = "/api/login")
        {
            Port = port;
            Path = path;
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true, Name = "CloudSignIn" };
            worker.Start();
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            worker.Join(2000);
            listener = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Serve()
        {
            HttpListener l = listener;
            while (l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    if (Log != null) Log("error: " + ex.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            CloundStruct.CloundReceiveDataNew result;
            int status = 200;
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath.TrimEnd('/') != Path.TrimEnd('/'))
            {
                status = 404;
                result = new CloundStruct.CloundReceiveDataNew { code = BadRequest, data = "not found" };
            }
            else
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                result = SignIn(body);
            }
            if (Log != null) Log(context.Request.Url.AbsolutePath + " -> code " + result.code);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private CloundStruct.CloundReceiveDataNew SignIn(string body)
        {
            CloundStruct.LoginParam login;
            try
            {
                login = JsonConvert.DeserializeObject<CloundStruct.LoginParam>(body);
            }
            catch (JsonException)
            {
                login = null;
            }
            if (login == null || string.IsNullOrEmpty(login.sign) || string.IsNullOrEmpty(login.account))
                return new CloundStruct.CloundReceiveDataNew { code = BadRequest, data = "bad request" };
            string sign = login.sign;
            login.sign = null;
            if (!string.Equals(sign, CommonFunction.GetLoginSign(login), StringComparison.OrdinalIgnoreCase))
                return new CloundStruct.CloundReceiveDataNew { code = SignError, data = "sign error" };
            string password;
            lock (Accounts)
            {
                if (!Accounts.TryGetValue(login.account, out password) || password != login.loginPwd)
                    return new CloundStruct.CloundReceiveDataNew { code = AccountError, data = "account or password wrong" };
            }
            return new CloundStruct.CloundReceiveDataNew
            {
                code = 0,
                data = new CloundStruct.AccountInfoRespon
                {
                    accessToken = Guid.NewGuid().ToString("N"),
                    refreshToken = Guid.NewGuid().ToString("N"),
                    tokenType = "Bearer",
                    headerPrefix = "Bearer ",
                    account = login.account,
                    userPhone = login.account,
                    name = login.account,
                    userId = Interlocked.Increment(ref nextUserId),
                    userType = "0",
                    expiresIn = 7200,
                    refreshExpiresIn = 604800
                }
            };
        }

        public static int Main(string[] args)
        {
            int port = 8800;
            string path = "/api/login";
            List<string[]> accounts = new List<string[]>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--path") path = args[++i];
                else if (args[i].Contains(":")) accounts.Add(args[i].Split(new[] { ':' }, 2));
                else
                {
                    Console.Error.WriteLine("usage: CloudSignIn [--port 8800] [--path /api/login] account:password ...");
                    return 2;
                }
            }
            using (SignInServer server = new SignInServer(port, path))
            {
                foreach (string[] a in accounts) server.Accounts[a[0]] = a[1];
                server.Log = s => Console.WriteLine(s);
                server.Start();
                Console.WriteLine("listening on " + server.Url + " with " + accounts.Count + " account(s)");
                Console.In.ReadLine();
            }
            return 0;
        }
    }
}

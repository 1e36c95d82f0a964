// Stand-in for the file hosts that the program's host plug-ins talk to (rapidshare, megaupload,
// hotfile, mediafire, 4shared, fileserve, easy-share, youtube, the recaptcha service) and for any
// plain HTTP server. Those sites are gone; this small HTTP server answers in their place when the
// program is started with http_proxy pointing at it. It serves the files of one folder: each host
// answers by the host name that was asked for and the path, in the shape its plug-in parses,
// computed from the real files and the tickets and captchas it issued itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace FileHosts
{
    public class FileHostServer
    {
        public static readonly string[] Hosts = { "http", "rapidshare", "megaupload", "hotfile", "mediafire", "4shared", "fileserve", "easyshare", "youtube" };

        private static readonly int[] VideoFormats = { 22, 18, 5 };
        private const string CaptchaLetters = "abcdefghkmnpqrstuvwxyz";
        private readonly string _folder;
        private readonly int _waitSeconds;
        private readonly Random _random = new Random();
        private readonly HttpListener _listener = new HttpListener();
        // tickets, links and form tokens issued, each naming the file it opens
        private readonly Dictionary<string, string> _tickets = new Dictionary<string, string>();
        // captcha challenge or code -> the word drawn into its image
        private readonly Dictionary<string, string> _captchas = new Dictionary<string, string>();
        // Each captcha letter, drawn once here. Under Mono, text drawn on two threads at once can
        // crash the process, and in the tests the program paints its forms in this same process
        // while a captcha image is drawn on a request's thread; so those images only copy these.
        private readonly Dictionary<char, Bitmap> _glyphs = new Dictionary<char, Bitmap>();

        public FileHostServer(string folder, int waitSeconds)
        {
            _folder = Path.GetFullPath(folder);
            _waitSeconds = waitSeconds;
            using (var font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold))
                foreach (char letter in CaptchaLetters)
                {
                    _glyphs[letter] = new Bitmap(36, 44);
                    using (Graphics g = Graphics.FromImage(_glyphs[letter]))
                        g.DrawString(letter.ToString(), font, Brushes.Black, 0, 0);
                }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: FileHosts.exe PORT FOLDER [WAIT_SECONDS]");
                return;
            }
            var server = new FileHostServer(args[1], args.Length > 2 ? int.Parse(args[2]) : 2);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("Serving " + server._folder + " at http://127.0.0.1:" + args[0] + "/ ; links:");
            foreach (string file in Directory.GetFiles(server._folder))
                foreach (string host in Hosts)
                    Console.WriteLine(Link(host, Name(file)));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The link that names this file on the host; the id is a stable number from its name.
        /// </summary>
        public static string Link(string host, string fileName)
        {
            string id = Id(fileName), name = Uri.EscapeDataString(fileName);
            switch (host)
            {
                case "rapidshare": return "http://rapidshare.com/files/" + id + "/" + name;
                case "megaupload": return "http://www.megaupload.com/?d=" + id;
                case "hotfile": return "http://hotfile.com/dl/" + id + "/" + Key(id) + "/" + name + ".html";
                case "mediafire": return "http://www.mediafire.com/?" + id;
                case "4shared": return "http://www.4shared.com/file/" + id + "/" + name + ".html";
                case "fileserve": return "http://www.fileserve.com/file/" + id;
                case "easyshare": return "http://www.easy-share.com/" + id + "/" + name;
                case "youtube": return "http://www.youtube.com/watch?v=" + id;
                default: return "http://files.example.com/" + name;
            }
        }

        private static string Id(string fileName)
        {
            uint hash = 2166136261;
            foreach (char c in fileName)
                hash = (hash ^ c) * 16777619;
            return (hash % 900000000 + 100000000).ToString();
        }

        private static string Key(string id)
        {
            return (uint.Parse(id) * 7919u % 1000000).ToString("x6");
        }

        /// <summary>The word drawn into the captcha image at this address, while it is unanswered.</summary>
        public string CaptchaAnswer(string imageUrl)
        {
            lock (_captchas)
                return _captchas.Where(c => imageUrl.Contains(c.Key)).Select(c => c.Value).FirstOrDefault();
        }

        public void Start(int port)
        {
            _listener.Prefixes.Add("http://+:" + port + "/");
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            try
            {
                Answer(new Request(context));
            }
            catch (Exception exc)
            {
                // a client that closed its connection early, as the link checks do
                Console.Error.WriteLine(context.Request.Url + ": " + exc.Message);
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        private class Request
        {
            public readonly HttpListenerContext Context;
            public readonly string Host, Path, Query;
            public readonly Dictionary<string, string> Form = new Dictionary<string, string>();

            public Request(HttpListenerContext context)
            {
                Context = context;
                Host = context.Request.Url.Host.ToLowerInvariant();
                Path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                Query = context.Request.Url.Query.TrimStart('?');
                string body = "";
                if (context.Request.HasEntityBody)
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = reader.ReadToEnd();
                foreach (string pair in (Query + "&" + body).Split('&'))
                    if (pair.IndexOf('=') > 0)
                        Form[pair.Substring(0, pair.IndexOf('='))] = HttpUtility.UrlDecode(pair.Substring(pair.IndexOf('=') + 1));
            }

            public string this[string name] { get { string v; return Form.TryGetValue(name, out v) ? v : null; } }
        }

        private string FindFile(string id)
        {
            return Directory.GetFiles(_folder).FirstOrDefault(f => Id(Name(f)) == id);
        }

        private string NewToken(string file)
        {
            string token = Random(0x10000000, int.MaxValue).ToString("x8");
            NewTicket(token, file);
            return token;
        }

        /// <summary>Random is not thread-safe and requests are answered on several threads.</summary>
        private int Random(int min, int max)
        {
            lock (_random)
                return _random.Next(min, max);
        }

        private string TicketFile(string token)
        {
            string file;
            lock (_tickets)
                return token != null && _tickets.TryGetValue(token, out file) ? file : null;
        }

        private void SendTicketFile(Request r, string token)
        {
            string file = TicketFile(token);
            if (file != null) SendFile(r, file); else NotFound(r);
        }

        private string NewCaptcha()
        {
            lock (_captchas)
            {
                string key = Random(0x10000000, int.MaxValue).ToString("x8");
                _captchas[key] = new string(Enumerable.Range(0, 5).Select(i => CaptchaLetters[Random(0, CaptchaLetters.Length)]).ToArray());
                return key;
            }
        }

        /// <summary>True once for the right word; a challenge answers only one try.</summary>
        private bool CheckCaptcha(string key, string answer)
        {
            string word;
            lock (_captchas)
            {
                if (key == null || !_captchas.TryGetValue(key, out word)) return false;
                _captchas.Remove(key);
            }
            return string.Equals(word, (answer ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The size as the hosts' pages write it, in KB; it parses back to the exact bytes.</summary>
        private static string SizeText(string file)
        {
            return (new FileInfo(file).Length / 1024m).ToString("0.##########", CultureInfo.InvariantCulture) + " KB";
        }

        private static string Name(string file)
        {
            return System.IO.Path.GetFileName(file);
        }

        private void Answer(Request r)
        {
            string host = r.Host, path = r.Path;
            if (host.EndsWith("rapidshare.com")) Rapidshare(r);
            else if (host.EndsWith("megaupload.com")) Megaupload(r);
            else if (host.EndsWith("hotfile.com")) Hotfile(r);
            else if (host.EndsWith("mediafire.com")) Mediafire(r);
            else if (host.EndsWith("4shared.com")) FourShared(r);
            else if (host.EndsWith("fileserve.com")) FileServe(r);
            else if (host.EndsWith("easy-share.com")) EasyShare(r);
            else if (host.EndsWith("youtube.com")) Youtube(r);
            else if (host == "api.recaptcha.net" && path == "/noscript")
            {
                string challenge = NewCaptcha();
                Send(r, "<html><body><form method=\"post\">\n<img width=\"300\" height=\"57\" alt=\"\" src=\"image?c=" + challenge + "\">\n" +
                    "<input type=\"hidden\" name=\"recaptcha_challenge_field\" id=\"recaptcha_challenge_field\" value=\"" + challenge + "\">\n</form></body></html>");
            }
            else if (host == "www.google.com" && path == "/recaptcha/api/image") CaptchaImage(r, r["c"]);
            else
            {
                string file = System.IO.Path.Combine(_folder, path.TrimStart('/'));
                if (path.Length > 1 && File.Exists(file) && System.IO.Path.GetFullPath(file).StartsWith(_folder)) SendFile(r, file);
                else NotFound(r);
            }
        }

        private void Rapidshare(Request r)
        {
            if (r["dlauth"] != null)
            {
                string file = TicketFile(r["dlauth"]);
                if (file != null && Id(Name(file)) == r["fileid"]) SendFile(r, file);
                else Send(r, "ERROR: Download auth invalid.\n");
                return;
            }
            if (r["sub"] == "checkfiles_v1")
            {
                string file = FindFile(r["files"]);
                Send(r, file == null
                    ? r["files"] + "," + r["filenames"] + ",0,0,0,0,0\n"
                    : r["files"] + "," + Name(file) + "," + new FileInfo(file).Length + ",1,1,0,0\n");
            }
            else if (r["sub"] == "download_v1")
            {
                string file = FindFile(r["fileid"]);
                Send(r, file == null ? "ERROR: File not found." : "DL:rs1.rapidshare.com," + NewToken(file) + "," + _waitSeconds + ",0\n");
            }
            else NotFound(r);
        }

        private string MegauploadCaptchaPage(string file)
        {
            string code = NewCaptcha();
            return "<html><body><form method=\"POST\">\n" +
                "<input type=\"hidden\" name=\"captchacode\" value=\"" + code + "\">\n" +
                "<input type=\"hidden\" name=\"megavar\" value=\"" + NewToken(file) + "\">\n" +
                "<img src=\"http://wwwq32.megaupload.com/gencap.php?" + code + ".gif\" border=\"0\" alt=\"\">\n" +
                "<input type=\"text\" name=\"captcha\"></form></body></html>";
        }

        private void Megaupload(Request r)
        {
            if (r.Path == "/mgr_linkcheck.php")
            {
                string file = FindFile(r["id0"]);
                Send(r, file == null ? "0=www.megaupload.com&id0=1" : "0=www.megaupload.com&id0=0&s=" + new FileInfo(file).Length + "&d=0&n=" + Name(file));
            }
            else if (r.Path == "/gencap.php") CaptchaImage(r, r.Query.Replace(".gif", ""));
            else if (r.Path.StartsWith("/files/")) SendTicketFile(r, r.Path.Split('/')[2]);
            else if (r.Path == "/" && FindFile(r["d"]) is string file)
            {
                if (r.Context.Request.HttpMethod != "POST")
                    Send(r, MegauploadCaptchaPage(file));
                else if (TicketFile(r["megavar"]) == file && CheckCaptcha(r["captchacode"], r["captcha"]))
                    Send(r, "<html><body><script>var count=" + _waitSeconds + ";</script>\n<div id=\"downloadlink\"><a href=\"http://www332.megaupload.com/files/" +
                        NewToken(file) + "/" + Uri.EscapeDataString(Name(file)) + "\" onclick=\"loadingdownload();\">Download</a></div></body></html>");
                else
                    Send(r, MegauploadCaptchaPage(file));
            }
            else Send(r, "<html><body>Unfortunately, the link you have clicked is not available.</body></html>");
        }

        private void Hotfile(Request r)
        {
            string[] parts = r.Path.Split('/');
            if (r.Host == "api.hotfile.com")
            {
                string file = FindFile(r["ids"]);
                Send(r, file == null || Key(r["ids"]) != r["keys"] ? r["ids"] + ",0,,,," : r["ids"] + ",1," + Name(file) + "," + new FileInfo(file).Length + ",0,0");
            }
            else if (parts.Length > 4 && parts[1] == "get") SendTicketFile(r, parts[3]);
            else if (parts.Length > 4 && parts[1] == "dl" && FindFile(parts[2]) is string file && Key(parts[2]) == parts[3])
            {
                if (r.Context.Request.HttpMethod != "POST")
                    Send(r, "<html><body><form style=\"margin:0;\" action=\"\" method=post name=f>\n" +
                        "<input type=hidden name=action value=capt>\n<input type=hidden name=tm value=" + DateTime.Now.Ticks + ">\n" +
                        "<input type=hidden name=tmhash value=" + NewToken(file) + ">\n<input type=hidden name=wait value=" + _waitSeconds + ">\n" +
                        "</form></body></html>");
                else if (r["action"] == "capt" && TicketFile(r["tmhash"]) == file)
                    Send(r, "<html><body><form method=post>\n<input type=hidden name=action value=checkcaptcha>\n" +
                        "<noscript><iframe src=\"http://api.recaptcha.net/noscript?k=6LfRJwkAAAAAAGmA3mAiAcAsRsWvfkBijaZWEvkD\" height=\"300\" width=\"500\"></iframe></noscript>\n</form></body></html>");
                else if (r["action"] == "checkcaptcha" && CheckCaptcha(r["recaptcha_challenge_field"], r["recaptcha_response_field"]))
                    Send(r, "<html><body><a href=\"http://hotfile.com/get/" + parts[2] + "/" + NewToken(file) + "/" + Name(file) + "\">Click here to download</a></body></html>");
                else
                    Send(r, "<html><body>Wrong Code. Please try again.</body></html>");
            }
            else Send(r, "<html><body>This file is either removed due to copyright claim or is deleted by the uploader.</body></html>");
        }

        private void Mediafire(Request r)
        {
            string file = FindFile(r.Query);
            Send(r, file == null ? "<html><body>Invalid or Deleted File.</body></html>" :
                "<html><body><form>\n<input type=\"hidden\" id=\"sharedtabsfileinfo1-fn\" value=\"" + Name(file) + "\">\n" +
                "<input type=\"hidden\" id=\"sharedtabsfileinfo1-fs\" value=\"" + SizeText(file) + "\">\n</form></body></html>");
        }

        private void FourShared(Request r)
        {
            string[] parts = r.Path.Split('/');
            if (r.Host.StartsWith("dc") && parts.Length > 3 && parts[1] == "download")
            {
                SendTicketFile(r, parts[2]);
                return;
            }
            string file = parts.Length > 2 ? FindFile(parts[2]) : null;
            if (file == null)
                Send(r, "<html><body>The file link that you requested is not valid.</body></html>");
            else if (parts[1] == "file" || parts[1] == "document")
            {
                // a /file/ page offers a download button, a /document/ page starts the download by script
                string size = SizeText(file), get = "http://www.4shared.com/get/" + parts[2] + "/" + parts[3];
                Send(r, "<html><head><meta name=\"title\" content=\"" + Name(file) + "\"></head><body>\n" +
                    "<h1><span id=\"fileNameTextSpan\">" + Name(file) + "</span></h1>\n<div><span title=\"Size: " + size + "\">" + size + "</span></div>\n" +
                    (parts[1] == "file" ? "<a href=\"" + get + "\" class=\"dbtn\" tabindex=\"1\">Download</a>\n"
                        : "<script>function startDownload() { window.location = \"" + get + "\"; }</script>\n") + "</body></html>");
            }
            else if (parts[1] == "get")
                Send(r, "<html><body><script>var c = " + _waitSeconds + ";</script>\n<div class=\"xxl\" id='divDLStart'>\n<a href='http://dc122.4shared.com/download/" +
                    NewToken(file) + "/" + Uri.EscapeDataString(Name(file)) + "?tsid=20110401-123456-abcdef12'>Download file now</a></div></body></html>");
            else NotFound(r);
        }

        private void FileServe(Request r)
        {
            if (r.Path == "/link-checker.php")
            {
                var rows = new StringBuilder("<html><body><table>\n");
                foreach (string url in (r["urls"] ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Match m = Regex.Match(url, "/file/([^/]+)");
                    string file = m.Success ? FindFile(m.Groups[1].Value) : null;
                    if (file != null)
                        rows.Append("<tr>\n<td>" + url + " </td>\n<td>" + Name(file) + "</td>\n<td>" + SizeText(file) + "</td>\n<td>Available&nbsp;<img src=\"/images/green_alert.png\"></td>\n</tr>\n");
                }
                Send(r, rows.Append("</table></body></html>").ToString());
                return;
            }
            if (r.Path.StartsWith("/landing/")) { Send(r, "// captcha script"); return; }
            if (r.Path == "/checkReCaptcha.php")
            {
                string file = FindFile(r["recaptcha_shortencode_field"]);
                bool right = file != null && CheckCaptcha(r["recaptcha_challenge_field"], r["recaptcha_response_field"]);
                if (right) NewTicket("fileserve:" + Id(Name(file)), file);
                Send(r, right ? "{\"success\":1}" : "{\"success\":0,\"error\":\"incorrect-captcha-sol\"}");
                return;
            }
            Match id = Regex.Match(r.Path, "^/file/([^/]+)");
            string passed = id.Success ? TicketFile("fileserve:" + id.Groups[1].Value) : null;
            string found = passed ?? (id.Success ? FindFile(id.Groups[1].Value) : null);
            if (found == null) { Send(r, "<html><body>File not available</body></html>"); return; }
            if (r["checkDownload"] == "check") Send(r, "{\"success\":\"showCaptcha\"}");
            else if (r["downloadLink"] == "wait") Send(r, passed != null ? _waitSeconds.ToString() : "fail404");
            else if (r["downloadLink"] == "show") Send(r, passed != null ? "<a href=\"#\">Download</a>" : "fail404");
            else if (r["download"] == "normal" && passed != null) SendFile(r, found);
            else if (r["download"] == "normal") Send(r, "<html><body>Your download link has expired.</body></html>");
            else
                Send(r, "<html><head><script type=\"text/javascript\" src=\"/landing/L1/download_captcha.js\"></script>\n" +
                    "<script>var reCAPTCHA_publickey='6LdSvrkSAAAAAOIwNj-IY-Q-p90hQrLinRIpZBPi';</script></head>\n<body>" + Name(found) + "</body></html>");
        }

        private void NewTicket(string key, string file)
        {
            lock (_tickets)
                _tickets[key] = file;
        }

        private void EasyShare(Request r)
        {
            string[] parts = r.Path.Split('/');
            if (parts.Length > 3 && parts[1] == "file_contents")
            {
                string id = parts[parts.Length - 1], file = FindFile(id);
                if (file == null) NotFound(r);
                else if (parts[2] == "captcha")
                    Send(r, "<div><script>Recaptcha.create(\"6LeI_wgAAAAAADAHWAWrmXXQpKkXsiGnhMYH3ngT\", \"recaptcha_div\");</script>\n" +
                        "<form method=\"post\" action=\"http://s1.easy-share.com/file_contents/file/id/" + id + "\">\n</form></div>");
                else if (r["id"] == id && CheckCaptcha(r["recaptcha_challenge_field"], r["recaptcha_response_field"]))
                    SendFile(r, file);
                else
                    Send(r, "<html><body>Invalid characters. Please try again.</body></html>");
                return;
            }
            string found = parts.Length > 1 ? FindFile(parts[1]) : null;
            Send(r, found == null ? "<html><body>Requested file is deleted.</body></html>" :
                "<html><body><p class=\"pt15\"><span class=\"txtblue\">You are requesting:</span> " + Name(found) + "<span class=\"txtgray\"> (" + SizeText(found) + ")</span></p>\n" +
                "<script>var w='" + _waitSeconds + "'; var u='/file_contents/captcha/" + parts[1] + "';</script></body></html>");
        }

        private void Youtube(Request r)
        {
            if (r.Path == "/videoplayback")
            {
                string ticketFile = TicketFile(r["signature"]);
                if (ticketFile != null && Id(Name(ticketFile)) == (r["v"] ?? r["id"])) SendFile(r, ticketFile); else NotFound(r);
                return;
            }
            string file = FindFile(r["v"] ?? r["id"]);
            if (file == null)
            {
                Send(r, "<html><head><title>YouTube - Broadcast Yourself.</title></head><body>This video has been removed.</body></html>");
                return;
            }
            var map = new StringBuilder("fmt_list=22/1280x720/9/0/115,18/640x360/9/0/115,5/320x240/7/0/0");
            foreach (int format in VideoFormats)
                map.Append("&itag=" + format + ",url=http://v" + format + ".lscache.youtube.com/videoplayback?id=" + r["v"] +
                    "\\u0026itag=" + format + "\\u0026signature=" + NewToken(file) + "&quality=" + (format == 22 ? "hd720" : "medium"));
            string title = System.IO.Path.GetFileNameWithoutExtension(file);
            Send(r, "<html><head><meta name=\"title\" content=\"" + title + "\">\n</head><body>\n<script>var embed = '<embed flashvars=\\\"" +
                HttpUtility.UrlEncode(HttpUtility.UrlEncode(map.ToString())) + "\"\\ >';</script>\n</body></html>");
        }

        private void CaptchaImage(Request r, string key)
        {
            string word;
            lock (_captchas)
                if (key == null || !_captchas.TryGetValue(key, out word)) { NotFound(r); return; }
            using (var bitmap = new Bitmap(180, 50))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 8; i++)
                    g.DrawLine(Pens.LightGray, Random(0, 180), 0, Random(0, 180), 50);
                lock (_glyphs)
                    for (int i = 0; i < word.Length; i++)
                        g.DrawImage(_glyphs[word[i]], 4 + i * 34, 4);
                bitmap.Save(stream, ImageFormat.Png);
                r.Context.Response.ContentType = "image/png";
                Write(r, stream.ToArray());
            }
        }

        private static void Send(Request r, string text)
        {
            r.Context.Response.ContentType = "text/html; charset=utf-8";
            Write(r, Encoding.UTF8.GetBytes(text));
        }

        private static void NotFound(Request r)
        {
            r.Context.Response.StatusCode = 404;
            Send(r, "<html><body>404 Not Found</body></html>");
        }

        private static void Write(Request r, byte[] body)
        {
            r.Context.Response.ContentLength64 = body.Length;
            if (r.Context.Request.HttpMethod != "HEAD")
                r.Context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// The file with its length, resumable: a Range request from an offset gets 206 and the
        /// rest of the file from there.
        /// </summary>
        private static void SendFile(Request r, string file)
        {
            HttpListenerResponse response = r.Context.Response;
            long length = new FileInfo(file).Length, start = 0;
            // Only the open-ended form bytes=N- is read here, which differs from a server that
            // follows the HTTP Range standard. A closed range such as bytes=0-99 on a 1000-byte
            // file still gets 206 with bytes 0-999, where the standard sends only 0-99. A list
            // such as bytes=0-10,20-30 is served from 0 to the end. A suffix range such as
            // bytes=-100 fails the pattern and gets the whole file with 200.
            Match range = Regex.Match(r.Context.Request.Headers["Range"] ?? "", @"bytes=(\d+)-");
            // A start at or past the end falls through to a plain 200 with the whole file. For a
            // 1000-byte file, bytes=1000- fails 1000 < 1000 and sends all 1000 bytes, where a
            // standard HTTP server answers 416 Range Not Satisfiable.
            if (range.Success && long.Parse(range.Groups[1].Value) < length)
            {
                start = long.Parse(range.Groups[1].Value);
                response.StatusCode = 206;
                response.AddHeader("Content-Range", "bytes " + start + "-" + (length - 1) + "/" + length);
            }
            response.ContentType = "application/octet-stream";
            response.AddHeader("Accept-Ranges", "bytes");
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + Name(file) + "\"");
            response.ContentLength64 = length - start;
            if (r.Context.Request.HttpMethod == "HEAD") return;
            using (FileStream input = File.OpenRead(file))
            {
                input.Seek(start, SeekOrigin.Begin);
                input.CopyTo(response.OutputStream);
            }
        }
    }
}

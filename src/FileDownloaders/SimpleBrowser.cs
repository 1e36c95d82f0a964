/*
 * A small HTTP client that keeps one session across calls. Cookies from every response are
 * gathered in Cookies and copied into each new request, and each request's URL becomes the next
 * request's Referer. Only one request is live at a time, since creating a request closes the
 * previous response. GetPage and PostPage read the body as UTF-8 and close the response.
 * GetHeader, GetWebResponse and PostPage without a response leave it open in WebResponse for the
 * caller to inspect.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;

namespace RapidDownloader.FileDownloaders
{
    /// <summary>
    /// A very lean browser that can only do GET and POST
    /// </summary>
    public class SimpleBrowser
    {
        public SimpleBrowser()
        {
            // Defaults: a 60-second timeout, keep-alive on, no caching and a fixed browser user
            // agent string.
            TimeOut = 60000;
            Cookies = new CookieCollection();
            Headers = new Hashtable();

            KeepAlive = true;
            CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);

            UserAgent = "Mozilla/5.0 (X11; U; NetBSD amd64; en-US; rv:1.9.0.7) Gecko/1973100611 Firefox/3.0.7";
        }

        ~SimpleBrowser()
        {
            // Closes a response that a caller left open.
            if (WebResponse != null)
                WebResponse.Close();
        }


        public int TimeOut { get; set; }

        public HttpWebRequest WebRequest { get; set; }
        public HttpWebResponse WebResponse { get; set; }
        public CookieCollection Cookies { get; set; }
        public Hashtable Headers { get; set; }
        public string UserAgent { get; set; }
        public string Referer { get; set; }

        public bool KeepAlive { get; set; }
        public HttpRequestCachePolicy CachePolicy { get; set; }


        protected string ReadAllResponse()
        {
            string result = "";
            // Decodes as UTF-8, whatever charset the server names.
            using (StreamReader responseStream = new StreamReader(WebResponse.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                result = responseStream.ReadToEnd();
            }
            WebResponse.Close();
            return result;
        }

        protected void ProcessResponse()
        {
            WebResponse = (HttpWebResponse)WebRequest.GetResponse();

            // Response cookies are appended to the session's collection for later requests.
            if (WebResponse != null && WebResponse.Cookies != null)
                foreach (Cookie c in WebResponse.Cookies)
                    Cookies.Add(c);

        }



        public string GetPage(string url)
        {
            CreateWebRequest(url);
            ProcessResponse();
            return ReadAllResponse();
        }

        /// <summary>
        /// Ideally use if we just want to cache response headear
        /// </summary>
        /// <param name="url"></param>
        public void GetWebResponse(string url)
        {
            CreateWebRequest(url);
            ProcessResponse();
        }

        public string PostPage(string url, string postData)
        {
            return PostPage(url, postData, true);
        }

        public string PostPage(string url, string postData, bool getResponse)
        {
            CreateWebRequest(url, postData);
            // Without auto-redirect, a redirect reply comes back as the response itself, so its
            // headers stay readable in WebResponse.
            if (!getResponse)
                WebRequest.AllowAutoRedirect = false;

            ProcessResponse();
            if (getResponse)
                return ReadAllResponse();
            else
                return null;

        }

        public void GetHeader(string url)
        {
            CreateWebRequest(url);
            // The method is changed to HEAD after the request is built and before it is sent.
            WebRequest.Method = "HEAD";
            ProcessResponse();
        }

        public void CreateWebRequest(string url)
        {
            if (WebResponse != null)
                WebResponse.Close();

            WebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            WebRequest.Timeout = TimeOut;
            WebRequest.UserAgent = UserAgent;
            // A fresh container is made for each request and filled from Cookies, so the session's
            // collection is the only store.
            WebRequest.CookieContainer = new CookieContainer();
            WebRequest.CookieContainer.Add(Cookies);
            WebRequest.CachePolicy = CachePolicy;
            WebRequest.KeepAlive = KeepAlive;

            if (!String.IsNullOrEmpty(Referer))
                WebRequest.Referer = Referer;

            if (Headers.Count > 0)
                foreach (string key in Headers.Keys)
                    WebRequest.Headers[key] = (string)Headers[key];
            // Example: GetPage(A) then GetPage(B) sends B with Referer A.
            Referer = url;
        }

        public void CreateWebRequest(string url, string postData)
        {
            CreateWebRequest(url);
            WebRequest.Method = "POST";
            WebRequest.ContentType = "application/x-www-form-urlencoded";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes(postData);
            // The length is the count of the UTF-8 bytes the body is written as.
            WebRequest.ContentLength = bytes.Length;

            // The body is written as soon as the request is built; the caller only reads the
            // reply.
            using (Stream requestContent = WebRequest.GetRequestStream())
            {
                requestContent.Write(bytes, 0, bytes.Length);
            }
        }


    }
}

/*
 * Static helpers around HttpWebRequest for GET and form POST, with UTF-8 bodies. They also include
 * string parsers: form-encoded pairs, hidden input fields, tag attributes, and a download file
 * name taken from headers or the URL. Timeouts are in milliseconds, as HttpWebRequest.Timeout
 * expects. The parsers fill Hashtables with Add, so a duplicate key throws ArgumentException.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace RapidDownloader.FileDownloaders
{
    public static class HttpHelper
    {
        /// <summary>
        /// Reads the whole body as UTF-8 into responseString and then closes the response before
        /// returning it. The body is only available through responseString.
        /// </summary>
        public static HttpWebResponse GetResponse(string sourceUrl, int timeOut, out string responseString)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(sourceUrl);
            webRequest.Timeout = timeOut;

            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                responseString = sr.ReadToEnd();
            }
            webResponse.Close();
            return webResponse;
        }

        public static string GetResponseAsString(string sourceUrl, int timeOut)
        {
            string responseString = "";
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(sourceUrl);
            webRequest.Timeout = timeOut;

            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    responseString = sr.ReadToEnd();
                }
                webResponse.Close();
                return responseString;
            }
        }

        /// <summary>
        /// Only prepares a form POST. The body is written by PostData(HttpWebRequest, string).
        /// </summary>
        public static HttpWebRequest GetHttpPostWebRequest(string sourceUrl, int timeOut)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(sourceUrl);
            webRequest.Timeout = timeOut;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            return webRequest;
        }

        /// <summary>
        /// The body has to be written to the request stream before GetResponse is called, and
        /// ContentLength has to be set before the stream is opened.
        /// </summary>
        public static string PostData(HttpWebRequest webRequest, string postData)
        {
            string responseString = "";

            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes(postData);
            // The length is the count of the UTF-8 bytes the body is written as.
            webRequest.ContentLength = bytes.Length;
            using (Stream webStream = webRequest.GetRequestStream())
            {
                webStream.Write(bytes, 0, bytes.Length);
            }

            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    responseString = sr.ReadToEnd();
                }
                webResponse.Close();
                return responseString;
            }
        }

        public static string PostData(string sourceUrl, string postData, int timeOut)
        {
            return PostData(GetHttpPostWebRequest(sourceUrl, timeOut), postData);
        }

        /// <summary>
        /// "id0=0&amp;s=10&amp;n=a.zip" gives id0 "0", s "10" and n "a.zip". Values are not
        /// URL-decoded.
        /// </summary>
        public static System.Collections.Hashtable ParseFormEncodedString(string source)
        {
            System.Collections.Hashtable formValues = new System.Collections.Hashtable();
            // "&amp;" becomes "-" before splitting, so it does not start a new pair.
            source = source.Replace("&amp;", "-"); // hack for wrongly encoded values in url

            foreach (string line in source.Split('&'))
            {
                // Pieces with no '=', or with '=' first, are skipped. The split is at the first
                // '=', so "a=b=c" maps a to "b=c".
                if (line.IndexOf("=") > 0)
                    formValues.Add(line.Substring(0, line.IndexOf("=")), line.Substring(line.IndexOf("=") + 1));
            }
            return formValues;
        }

        /// <summary>
        /// Each "&lt;input ...&gt;" is taken up to its first '&gt;'. Only hidden ones are kept, the
        /// id is used when there is no name, and entries with an empty name or value are dropped.
        /// </summary>
        public static System.Collections.Hashtable ParseHiddenHtmlFields(string source)
        {
            System.Collections.Hashtable hiddenTags = new System.Collections.Hashtable();

            System.Text.RegularExpressions.Regex tagRegexp = new System.Text.RegularExpressions.Regex(@"<input .*?>", RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection matches = tagRegexp.Matches(source);

            for (int i = 0; i < matches.Count; i++)
            {
                string tagHtml = matches[i].Value;
                if (Regex.IsMatch(tagHtml, @"type=(""|')?hidden(""|')?", RegexOptions.IgnoreCase))
                {
                    System.Collections.Hashtable attributes = ParseHtmlAttributes(tagHtml.Trim());

                    string tagName = (string)attributes["name"];
                    string tagValue = (string)attributes["value"];
                    string tagId = (string)attributes["id"];

                    if (String.IsNullOrEmpty(tagName))
                        tagName = tagId;

                    if (!String.IsNullOrEmpty(tagName) && !String.IsNullOrEmpty(tagValue))
                        hiddenTags.Add(tagName, tagValue);
                }
            }
            return hiddenTags;
        }

        /// <summary>
        /// Scans for spaces. After each space the attribute name runs up to the next '=', and the
        /// value ends at the matching quote, or at a space if unquoted. For `&lt;input
        /// type="hidden" value="30"&gt;` this gives type "hidden" and value "30". Names are
        /// lowercased.
        /// </summary>
        public static System.Collections.Hashtable ParseHtmlAttributes(string tagHtml)
        {
            System.Collections.Hashtable attributes = new System.Collections.Hashtable();

            for (int i = 0; i < tagHtml.Length; i++)
            {
                if (tagHtml[i] == ' ')
                {
                    string attrName = "";
                    string attrValue = "";

                    int sepPos = tagHtml.IndexOf('=', i + 1);

                    if (sepPos > 0)
                    {
                        attrName = tagHtml.Substring(i + 1, sepPos - i - 1).Trim();

                        char quote = tagHtml[sepPos + 1] == '"' || tagHtml[sepPos + 1] == '\'' ? tagHtml[sepPos + 1] : ' ';

                        int tagEnd = tagHtml.IndexOf(quote, sepPos + 2);

                        // An unquoted last value runs to the character before the closing '>', so
                        // "value=30>" gives "30".
                        if (tagEnd == -1) tagEnd = tagHtml.Length - 2;

                        attrValue = tagHtml.Substring(sepPos + 1, tagEnd - sepPos).Trim();

                        if (quote != ' ')
                            attrValue = attrValue.Substring(1, attrValue.Length - 2);

                        if (!String.IsNullOrEmpty(attrName) && !String.IsNullOrEmpty(attrValue))
                            attributes.Add(attrName.ToLower(), attrValue);

                        // Scanning resumes at the end of the value, so spaces inside a quoted
                        // value do not start a new attribute.
                        i = tagEnd - 1;
                    }
                }
            }
            return attributes;
        }

        public static string GetAttachmentNameFromUrl(string fileUrl)
        {
            // Any failure here, including a network error, yields the name "FileName".
            try
            {
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(fileUrl);
                using (HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse())
                    return GetAttachmentNameFromUrl(webresponse);
            }
            catch { }

            return "FileName";
        }

        public static string GetAttachmentNameFromUrl(HttpWebResponse webResponse)
        {
            string fileName = "";

            if (!String.IsNullOrEmpty(webResponse.Headers["Content-Disposition"]))
            {
                string contentDisposition = webResponse.Headers["Content-Disposition"];

                if (contentDisposition.Trim().Contains("filename="))
                {
                    fileName = contentDisposition.Substring(contentDisposition.IndexOf("filename=") + 9).Replace("\"", "");
                }
            }

            if (String.IsNullOrEmpty(fileName))
            {
                string fileUrl = webResponse.ResponseUri.ToString();
                if (fileUrl.IndexOf("?") > 0)
                    fileName = fileUrl.Substring(0, fileUrl.IndexOf("?"));
                else
                    fileName = fileUrl;

                fileName = fileName.Substring(fileName.LastIndexOf("/") + 1);
            }

            char[] invalidChars = { '\\', '/', ':', '?', '*', '<', '>' };
            foreach (char invalidChar in invalidChars)
                fileName = fileName.Replace(invalidChar, '-');

            // A name made only of dots or spaces is replaced as well.
            if (String.IsNullOrEmpty(fileName) || fileName.Trim().Trim('.').Length == 0)
                fileName = "DownloadFile";

            return fileName;
        }
    }
}

/*
 * Wraps a BrowserExt form so that a URL can be opened in its embedded WebBrowser as a modal
 * dialog. After Open returns, the loaded page's source or DOM can be read through PageSource and
 * HtmlDocument.
 */
using System;


using System.Windows.Forms;
using RapidDownloader.FileDownloaders;
using RapidDownloader.GUI;

namespace RapidDownloader.FileDownloaders
{
    public class WebBrowserEnv
    {
        public BrowserExt _browserForm;
        
        public WebBrowserEnv()
        {
            _browserForm = new BrowserExt();
        }

        public WebBrowser Browser 
        {
            get { return _browserForm.Browser; }
        }

        public string PageSource 
        { 
            get { return _browserForm.Browser.DocumentText; }
        }

        public HtmlDocument HtmlDocument 
        {
            get { return _browserForm.Browser.Document; }
        }

        /// <summary>
        /// ShowDialog blocks the calling thread until the dialog closes. timeOutSecs is handed to
        /// the form as its auto-close time.
        /// </summary>
        public void Open(string Url, int timeOutSecs)
        {
            _browserForm.Browser.Url = new Uri(Url);
            _browserForm.AutoCloseSeconds = timeOutSecs;
            _browserForm.ShowDialog();
        }

        public void Close() 
        { 
            _browserForm.Close(); 
        }

    }
}

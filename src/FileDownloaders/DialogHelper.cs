using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using RapidDownloader.GUI;

namespace RapidDownloader.FileDownloaders
{
    public static class DialogHelper
    {
        #region Dialog Lock

        static bool _dialogVisble = false;
        static readonly object _dialogLock = new object();
        /// <summary>
        /// Lets only one dialog be open at a time across downloader threads by polling a flag every
        /// 500 ms. The lock makes the check and the set one step.
        /// </summary>
        static void DialogStartTrans()
        {
            lock (_dialogLock)
            {
                while (_dialogVisble)
                {
                    Thread.Sleep(500);
                }
                _dialogVisble = true;
            }
        }

        static void DialogCloseTrans()
        {
            _dialogVisble = false;
        }
        #endregion       
        public static int ShowOptionsDlg(List<string> Options, string OptionLablel, string FormTitle, int AutoTimeOut)
        {            
            DialogStartTrans();
            var listOptionsDlg = new ListOptions();
            listOptionsDlg.Options = Options;
            listOptionsDlg.OptionLable = OptionLablel;
            listOptionsDlg.FormTitle = FormTitle;
            listOptionsDlg.WaitTime = AutoTimeOut;
            listOptionsDlg.ShowDialog();
            DialogCloseTrans();
            listOptionsDlg.Dispose();
            // Read after the dialog has closed. AutoTimeOut is passed to the form as WaitTime.
            return listOptionsDlg.SelectedIndex;
        }
    }
}

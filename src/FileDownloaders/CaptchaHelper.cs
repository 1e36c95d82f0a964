using System.Threading;

using RapidDownloader.GUI;

namespace RapidDownloader.FileDownloaders {
  public static class CaptchaHelper {
    public static bool CaptchaCancelled { get; set; }

    private static bool _captchaInputFormVisible;
    private static readonly object _captchaLock = new object();
    public static string GetCaptchaText(string hostName, string imageUrl) {
      // Blocks the calling thread, polling every 500 ms, until any other caller's captcha dialog
      // closes, so only one prompt shows at a time. The lock makes the check and the set one step.
      lock (_captchaLock) {
        while (_captchaInputFormVisible) {
          Thread.Sleep(500);
        }

        _captchaInputFormVisible = true;
      }

      CaptchaForm captchaForm = new CaptchaForm();
      captchaForm.HostName = hostName;
      captchaForm.CaptchaImageUrl = imageUrl;

      captchaForm.ShowDialog();

      // Cancellation is published in a shared static, so callers must read it right after this
      // call returns.
      CaptchaCancelled = captchaForm.CaptchaCancelled;
      _captchaInputFormVisible = false;
      captchaForm.Dispose();
      return captchaForm.CaptchaText;
    }
  }
}

/*
 * Holds process-wide state: a configuration created on first use, a cached URL-matching regex and
 * a size-capped log text. SaveState writes the configuration as UTF-8 XML to the path it names,
 * then the log to log.txt in the working directory; LoadState reads both back and replaces the
 * cached configuration.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace RapidDownloader.Configuration {
  public static class Globals {
    #region Fields

    private static Regex _urlRegExp;
    private static Configuration _configuration;
    private static string _systemLog;

    #endregion

    #region Properties

    /// <summary>
    /// Other code that keeps this reference still holds the old instance after LoadState replaces
    /// it.
    /// </summary>
    public static Configuration Configuration {
      get {
        if (_configuration != null)
          return _configuration;
        return _configuration = new Configuration();
      }
    }

    public static Regex UrlRegExp {
      get {
        if (_urlRegExp == null)
          _urlRegExp = new Regex("((https?):((//)|(\\\\\\\\))+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");
        return _urlRegExp;
      }
    }

    public static string SystemLog {
      get {
        return _systemLog;
      }
      set {
        // Over 2,097,152 characters, the first 1,048,576 are dropped; a 2,100,000-character log
        // keeps its last 1,051,424.
        if (value.Length > 2 * 1024 * 1024)
          _systemLog = value.Substring(1024 * 1024);
        else
          _systemLog = value;
      }
    }

    #endregion

    #region Methods

    public static void SaveState() {
      XmlSerializer xmlSerializer = new XmlSerializer(typeof(Configuration));
      XmlTextWriter xmlTextWriter = new XmlTextWriter(Configuration.ConfigurationFile, Encoding.UTF8);

      xmlSerializer.Serialize(xmlTextWriter, Configuration);
      xmlTextWriter.Close();

      TextWriter tw = new StreamWriter("log.txt");

      tw.Write(SystemLog);
      tw.Close();
    }

    public static void LoadState() {
      XmlSerializer xmlSerializer = new XmlSerializer(typeof(Configuration));
      // The path comes from the configuration currently held, which is a fresh default one on
      // first use.
      XmlTextReader xmlTextReader = new XmlTextReader(new StreamReader(Configuration.ConfigurationFile));
      // With no resolver, external resources the XML references are not fetched.
      xmlTextReader.XmlResolver = null;

      try {
        _configuration = (Configuration)xmlSerializer.Deserialize(xmlTextReader);
      } finally {
        xmlTextReader.Close();
      }

      if (File.Exists("log.txt")) {
        TextReader tr = new StreamReader("log.txt");
        // This assignment goes through the setter, so the size cap applies to the loaded log.
        SystemLog = tr.ReadToEnd();
        tr.Close();
      }
    }

    #endregion
  }
}

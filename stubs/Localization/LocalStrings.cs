// Stand-in for the platform's localized strings (Welririx.Localization): the texts an applet shows,
// read from the module's strings file, one "Applet.Key=Text" or shared "Key=Text" a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace Welririx.Localization
{
  public static partial class LocalStrings
  {
    static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public static void LoadFile(string path)
    {
      foreach (string line in File.ReadAllLines(path))
      {
        int eq = line.IndexOf('=');
        if (line.TrimStart().StartsWith("#") || eq <= 0) continue;
        s_Texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
      }
    }

    /// <summary>The applet's own text for the key, else the shared one, else null.</summary>
    public static string Get(Type applet, string key)
    {
      string text;
      if (applet != null && s_Texts.TryGetValue(applet.Name + "." + key, out text)) return text;
      return s_Texts.TryGetValue(key, out text) ? text : null;
    }
  }
}

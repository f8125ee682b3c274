// Stand-in for the platform's XML helper (Welririx.Core): loads the module's settings files.
using System;
using System.Xml;

namespace Welririx.Core
{
  public static partial class XmlUtils
  {
    public static Result LoadXMLDomFromFile(string path, ref XmlDocument doc)
    {
      try
      {
        var loaded = new XmlDocument();
        loaded.Load(path);
        doc = loaded;
        return Result.Success;
      }
      catch (Exception e)
      {
        return new Result(1, ResultSeverity.Error, "Cannot read " + path + ": " + e.Message);
      }
    }
  }
}

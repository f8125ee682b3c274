// Stand-in for the platform's XML helper (Welririx.Core), for the asset controls: a reader over
// an XML text.
using System.IO;
using System.Xml;

namespace Welririx.Core
{
  public static partial class XmlUtils
  {
    public static XmlTextReader ReadXml(string xml)
    {
      return new XmlTextReader(new StringReader(xml ?? ""));
    }
  }
}

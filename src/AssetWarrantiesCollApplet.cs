/*
 * Declares an empty child visual applet; with no members of its own, everything it does comes from
 * ChildVisualApplet.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;
using Welririx.Security;
using Welririx.Utilities;
using Welririx.Search;

namespace Welririx.AssetManagement
{
  public class AssetWarrantiesCollApplet : ChildVisualApplet
  {
    
    
  }
}

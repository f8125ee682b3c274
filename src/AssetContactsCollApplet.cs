/*
 * Declares an applet type that adds nothing to ChildVisualApplet's inherited behavior.
 */
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core.Exceptions;
using Welririx.Core;

namespace Welririx.AssetManagement
{
    public class AssetContactsCollApplet : ChildVisualApplet
    {

    }
}

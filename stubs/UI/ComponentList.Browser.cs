// Stand-in for the platform's component list of an applet, for the asset browser: a component
// added by its class name.
namespace Welririx.UI.Web
{
}

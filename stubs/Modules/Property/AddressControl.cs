// Stand-in for the Property module's address control (Welririx.Property): the control that shows
// and takes an address on a page; its value is the address key.
namespace Welririx.Property
{
  public partial class AddressControl : Welririx.UI.Web.Controls.ValueWebControl
  {
  }
}

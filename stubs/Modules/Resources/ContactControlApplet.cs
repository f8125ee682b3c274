// Stand-in for the Resources module's contact picker (Welririx.Resources): a child applet that
// lives in a container of its parent's view. The user types a contact's key into its edit box;
// when the parent validates its children, the picker checks that the contact exists and applies
// its key to the component property it is bound to.
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Resources
{
  public partial class ContactControlApplet : ChildVisualApplet
  {
    public ContactControlApplet()
    {
      PrimaryKey = 1;
    }

    /// <summary>The key of the picked contact; 1 while none is picked.</summary>
    public int PrimaryKey { get; set; }

    /// <summary>Puts the picker's edit box into its container, showing the bound contact.</summary>
    public Result InitView(bool canAdd, bool required)
    {
      var container = Parent.FindControl(ContainerId);
      if (container == null)
        return new Result(this, 1, ResultSeverity.Error, "No container " + ContainerId);
      var box = new EditBox { ID = DecoratedId("ebContactKey"), Required = required };
      int bound = Converter.CastToInt(Parent.GetComponentProperty(Delegate.Bind));
      if (bound > 1)
      {
        PrimaryKey = bound;
        box.Value = bound;
      }
      container.Controls.Add(box);
      return Result.Success;
    }

    /// <summary>Checks the typed contact and applies its key to the parent's bound property.</summary>
    public override Result OnValidate()
    {
      string id = DecoratedId("ebContactKey");
      int key = Converter.CastToInt(GetControlValue(id));
      if (key <= 1)
        return Result.Success;
      var contact = new ContactIdentity { ContactKey = key };
      if (contact.LoadByKey().IsNoDataFound)
      {
        string text = null;
        LoadLocalString(ref text, "NoSuchContact");
        SetValidationMessage(id, text);
        return new Result(this, 1, ResultSeverity.Error, text);
      }
      PrimaryKey = key;
      return Parent.SetComponentProperty(Delegate.Bind, key);
    }
  }
}

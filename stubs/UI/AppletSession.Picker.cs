// Stand-in for the web platform's applet host (Welririx.UI.Web), for the asset pickers: each asset
// control of a loaded page gets a container ("<id>_UCC") that hosts the picker applet of the
// control's asset type (the AppletMoniker of the type, AssetControl_NULLApplet without one),
// started with the container and the value of the page's component property the control binds.
// A control that binds its type (Bind_AssetTypeCode) gets the type read as its AssetTypeValue.
using System;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    const string NullPicker = "Welririx.AssetManagement.AssetControl_NULLApplet";

    /// <summary>Starts the pickers of the asset controls of the applet's page that have none yet.</summary>
    internal Result StartAssetControls(VisualApplet parent)
    {
      Result result = Result.Success;
      if (parent.Page == null)
        return result;
      foreach (AssetControl control in Controls.Page.Walk(parent.Page).OfType<AssetControl>().ToList())
      {
        string containerId = control.ID + "_UCC";
        if (!parent.Children.Any(c => !c.IsClosed && c.ContainerId == containerId))
          result += StartPicker(parent, control, containerId);
      }
      return result;
    }

    Result StartPicker(VisualApplet parent, AssetControl control, string containerId)
    {
      // A control with no type of its own shows the type its type bind reads.
      if (control.AssetTypeValue <= 1 && control.AssetTypeCode <= 1 && !string.IsNullOrEmpty(control.Bind_AssetTypeCode))
        control.AssetTypeValue = Converter.CastToInt(parent.GetComponentProperty(control.Bind_AssetTypeCode));
      string moniker = PickerOf(control);
      Type t = ViewLoader.FindType(moniker);
      var picker = t == null || t.IsAbstract ? null : Activator.CreateInstance(t) as ContainedVisualApplet;
      if (picker == null)
        return new Result(this, 1, ResultSeverity.Error, "No asset control applet " + moniker);

      // The control's texts that the view does not set read as empty.
      foreach (PropertyInfo p in typeof(AssetControl).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        if (p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(control, null) == null)
          p.SetValue(control, "", null);

      picker.Session = this;
      picker.Parent = parent;
      picker.AppletID = t.Name + "_" + m_NextId++;
      picker.VContext = new VisualContext(picker.AppletID, m_SessionValues);
      picker.VContext.ShareRequest(parent.VContext);
      picker.ContainerId = containerId;
      picker.Delegate.Bind = control.Bind;
      picker.Page = parent.Page;
      parent.Children.Add(picker);
      m_Applets.Add(picker);
      Result result = picker.DoSetDefaultValues();

      // The picker's view is in the container before the container is on the page: the picker
      // sets up the view's controls by their own ids; they then get the container's prefix.
      var ucc = new UserControlContainer { ID = containerId, Bind = control.Bind, Moniker = control.Moniker };
      string view = picker.DefaultView;
      ViewLoader.LoadInto(ucc, view, "");
      object key = string.IsNullOrEmpty(control.Bind) ? null : parent.GetComponentProperty(control.Bind);
      result += picker.InitViewEx(key, ucc);
      if (picker.DefaultView != view)
      {
        // The control's fields (building, description, ...) chose another layout: it is set up instead.
        ucc.Controls.Clear();
        ViewLoader.LoadInto(ucc, picker.DefaultView, "");
        result += picker.InitViewEx(key, ucc);
      }
      picker.ViewUrlPending = null;
      control.Controls.Add(ucc);
      foreach (System.Web.UI.Control c in Walk(ucc).ToList())
        if (c.ID != null) c.ID = picker.ControlDecorator + c.ID;

      // The picker works on the page's component that the control binds.
      string listId = string.IsNullOrEmpty(control.Bind) ? null : control.Bind.Split('.')[0];
      IComponent shared = parent.CompList.GetByID(listId);
      if (shared != null && picker.CompList.GetByID(listId) != null)
        picker.CompList.Add(shared, listId);

      picker.DoSaveStateSettings(false);
      result += LoadContained(picker);
      picker.DoSaveStateSettings(false);
      return result;
    }

    /// <summary>The picker applet of the control's asset type.</summary>
    static string PickerOf(AssetControl control)
    {
      int type = control.AssetTypeValue > 1 ? control.AssetTypeValue : control.AssetTypeCode;
      StoreRow row = type > 1 && DataStore.HasTable("AssetType") ? DataStore.Find("AssetType", "AssetType", type) : null;
      string moniker = row == null ? null : Converter.CastToString(DataStore.Get(row, "AppletMoniker"));
      return string.IsNullOrEmpty(moniker) ? NullPicker : moniker;
    }
  }
}

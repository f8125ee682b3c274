/*
 * Lists the warranties of one asset in a grid window and starts the add and update of single
 * warranties. InitView stores the asset key, opens AssetWarrantiesPage.aspx and records the
 * edit-rights flag in state. InitialLoad then loads the warranty collection that SetDefaultValues
 * registers for that asset, and without edit rights it turns off add, edit and delete on the
 * gWarranty grid. Add and update open AssetWarrantyApplet as a child with OnWarrantyLoadGrid as
 * the callback, which reloads the collection and redraws the grid. The asset key travels between
 * requests as the "_AssetKey" state value.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;
using Welririx.Security;
using Welririx.Utilities;
using Welririx.Search;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public class AssetWarrantiesApplet : ChildVisualApplet
  {
    protected const string m_WRRNTY     = "AssetWarranty";

    protected int m_AssetKey = 1;
    protected bool m_HasEditRights = true;
    
    protected override Result RetrieveStateSettings ()
    {
      Result result = base.RetrieveStateSettings ();
      // The cast assumes "_AssetKey" holds a boxed int, which is what SaveStateSettings stores.
      m_AssetKey = (int) GetStateValue ("_AssetKey");
      return result;
    }
    
    protected override void SaveStateSettings (bool final)
    {
      base.SaveStateSettings (final);
      SaveStateValue  ("_AssetKey", m_AssetKey);

    }

    protected override void CleanUpStateSettings ()
    {
      base.CleanUpStateSettings ();
      ClearStateValue ("_AssetKey");
      ClearStateValue ("_HasEditRights");
    }
    protected override Result SetDefaultValues ()
    {
      Result result         = Result.Success;

      try
      {
        result

          = base.SetDefaultValues ();
        if (CompList != null)
          CompList.Clear ();

          CompList.Add (NewComponent ("Welririx.AssetManagement.AssetWarrantyCollection", Context.CurrentUser), m_WRRNTY);
      }
      catch (Exception exc)
      {
        OpenErrorBox (exc);
      }
      return result;
    }
    
    public Result InitView (object AssetKey, bool HasEditRights)
    {
      m_HasEditRights = HasEditRights;
      return InitView(AssetKey);
    }
    
    public override Result InitView (object AssetKey)
    {
      Result result = Result.Success;
      m_AssetKey = Converter.CastToInt(AssetKey);
      result            = OpenWindow (PagePath + "/AssetWarrantiesPage.aspx", 800, 586);
      // The flag is saved here rather than in SaveStateSettings, and RetrieveStateSettings never
      // restores m_HasEditRights, so InitialLoad reads it back from state directly.
      SaveStateValue("_HasEditRights",m_HasEditRights);

      return result;
    }

    protected override Result InitialLoad ()
    {
      Result result         = base.InitialLoad ();

      IAssetWarrantyCollection ccol = (IAssetWarrantyCollection) CompList.GetByID (m_WRRNTY);
      if (ccol != null)
      {

        ccol.Asset = m_AssetKey;


        result += ccol.Load ();
      }
      var grid = (Grid)FindControl("gWarranty");
      if(grid!=null)
      {
        // Only the grid's capabilities change; the warranties are still loaded and shown.
        if(!(bool)GetStateValue("_HasEditRights"))
        {
          grid.CanAdd = false;
          grid.CanEdit = false;
          grid.CanDelete = false;
        }
      }

      return result;
    }
    
   
    public Result OnWarrantyAdd ()
    {
      Result result = Result.Success;
      
      result = CallChildApplet("Welririx.AssetManagement.AssetWarrantyApplet", new EventDelegate(OnWarrantyLoadGrid), m_AssetKey);
      
      return result;
    }
    
    public Result OnWarrantyUpd (int WarrantyKey)
    {
      Result result = Result.Success;
      
      result = CallChildApplet("Welririx.AssetManagement.AssetWarrantyApplet", new EventDelegate(OnWarrantyLoadGrid), m_AssetKey, WarrantyKey);
      
      return result;
    }
    
    public Result OnWarrantyLoadGrid (params object[] val)
    {
      Result result = Result.Success;
      // If no grid state containing gWarranty is found, nothing is reloaded and Success is
      // returned; otherwise the collection's load result is kept and the refresh result is added
      // to it.
      GridState gstate = (GridState) GetControlValueContaining ("gWarranty");
      if (gstate != null)
      {
        IAssetWarrantyCollection ccol = (IAssetWarrantyCollection) CompList.GetByID (m_WRRNTY);

        if (ccol != null)
        {
          result = ccol.Load ();

          result += gstate.Refresh (true);
        }
      }
      return result;
    }
  }
}

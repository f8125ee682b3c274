/*
 * Opens a read-only viewer for one warranty. InitView prepares the info viewer for the
 * AssetWarranty component registered by SetDefaultValues, loads the warranty by key, and opens
 * AssetWarrantyViewer.aspx only when a row is found.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;
using Welririx.Security;
using Welririx.Utilities;
using Welririx.Search;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public class AssetWarrantyViewerApplet : InfoViewerApplet
  {
    protected const string m_WNTY      = "AssetWarranty";   
  
    protected override Result SetDefaultValues ()
    {
      Result result         = Result.Success;

      try
      {
        result

          = base.SetDefaultValues ();

        if (CompList != null)
          CompList.Clear ();

        CompList.Add (NewComponent ("Welririx.AssetManagement.AssetWarranty", Context.CurrentUser), m_WNTY);
      }
      catch (Exception exc)
      {
        OpenErrorBox (exc);
      }
      return result;
    }
    
    public Result InitView (int WarrantyKey)
    {
     Result result = Result.Success;
      result += InitInfoViewer (WarrantyKey, m_WNTY);
      
      IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID (m_WNTY);
      if (warranty != null)
      {  
        warranty.Warranty = WarrantyKey;
        
        // The load result replaces whatever InitInfoViewer returned, so a missing warranty leaves
        // a no-data result and no window.
        result = warranty.LoadByKey ();
        if (!result.IsNoDataFound)
        {
          result = OpenWindow (PagePath + "/AssetWarrantyViewer.aspx", 775, 621);
        }
      }
      return result;

    
    }
  }
}

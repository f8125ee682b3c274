/*
 * Shows the work orders of one asset in a search pane. InitView stores the asset key and opens
 * AssetWorkOrderPane.ascx. InitialLoad loads the registered work order collection for that asset,
 * and PerformSearch filters on the same key. An activity popup can be opened from a pane control,
 * and when it closes it writes its chosen value into the activity edit box.
 */
using System;
using Welririx.Core;
using Welririx.Utilities;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Security;
using Welririx.Localization;
using Welririx.Search;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  public class AssetWorkOrdersApplet : SearchApplet
  {
    private const string m_ASSETKEY  = "_assetkey";
    protected const string m_WRKORDER ="AssetWorkOrders";

    protected int m_AssetKey      = 1;
        
    protected override Result RetrieveStateSettings ()
    {
      Result result = base.RetrieveStateSettings ();
      // The key is carried between requests in the "_assetkey" state value written by
      // SaveStateSettings.
      m_AssetKey = (int) GetStateValue (m_ASSETKEY);
      return result;
    }
    
    protected override void SaveStateSettings (bool final)
    {
      base.SaveStateSettings (final);
      SaveStateValue  (m_ASSETKEY, m_AssetKey);
    }

    protected override void CleanUpStateSettings ()
    {
      base.CleanUpStateSettings ();
      ClearStateValue (m_ASSETKEY);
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
 
        CompList.Add (NewComponent ("Welririx.WorkManagement.WorkOrderCollection", Context.CurrentUser), m_WRKORDER);
      }
      catch (Exception exc)
      {
        OpenErrorBox (exc);
      }
      return result;
    }
    
    public override Result InitView (object AssetKey)
    {
      Result result = Result.Success;
      m_AssetKey = Converter.CastToInt(AssetKey);
      result            = InitView (false, false, PagePath + "/AssetWorkOrderPane.ascx");
      return result;
    }

    protected override Result InitialLoad ()
    {
      Result result         = base.InitialLoad ();

     IWorkOrderCollection wcol = (IWorkOrderCollection) CompList.GetByID (m_WRKORDER);
      if (wcol != null)
      {

        wcol.Asset = m_AssetKey;


        result += wcol.Load ();
      }

      return result;
    }
   
    
    public Result OnCloseWindow ()
    {
      Result result         = Result.Success;

      result += CloseView (true);

      return result;
    }
    
    public override Result PerformSearch ()
    {
      DBOperativeCollection col     = new DBOperativeCollection();
			// The criteria hold a single condition: WorkOrder.Asset equal to m_AssetKey.
			col.Add (new IDOperativeByCommonID ("WorkManagement", "WorkOrder.Asset", ComparisonOperator.Equal, m_AssetKey));
     
      return PerformSearch (col, false);
    }
    
    //Activity Popup
    public Result ActivityDefnPopupSearch()
    {
      Result result = Result.Success ;
      object[] val = new object[]{true};
      string ctrlvalue = null;
      // The value of the control that raised the event becomes the popup's only argument,
      // replacing the initial true in val.
      ctrlvalue = GetControlValue(VContext.SourceID).ToString();
      val[0] = ctrlvalue;
      result = CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet", new EventDelegate(ActvityDefnPopupClosed), val);
      return result;
    }
    
    public Result ActvityDefnPopupClosed(params Object[] val)
    {
      Result result = Result.Success;
      // An empty result leaves the controls untouched; otherwise the first value is cast to
      // string.
      if (val.Length > 0)
      {
        string resStr = (string) val[0];
        System.Collections.IDictionaryEnumerator enumer = VContext.ControlValues.GetEnumerator();
        while (enumer.MoveNext())
        {
          string ctrlid = enumer.Key.ToString();
          // The edit box is found as any control-value key ending in "ebActivity", and only the
          // first match is set.
          if (ctrlid.EndsWith("ebActivity"))
          {
            result = SetControlValue(ctrlid, resStr);
            break;
          }
        }
      }
      return result;
    }
  }
}

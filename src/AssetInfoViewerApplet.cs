/*
 * Shows one asset in a tabbed viewer and keeps the viewer's per-instance values in the applet
 * state store so they carry across requests. RetrieveStateSettings reads those values at the start
 * of page work, SaveStateSettings writes them back at the end, and CleanUpStateSettings clears
 * them, so all three must use the same keys. InitView loads the asset from a key or a zoom key and
 * can hand it on to a child viewer, and PreviousNextView passes keys along a chain of child
 * applets. InitialLoad then loads the asset record and, depending on the page being shown, fills
 * confirmation labels or builds tabs, access checks and create-record menu entries before the base
 * load runs.
 */
#region Using directives

using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.UI.ExtensionMethods;
using Welririx.UI.LogicalTypes;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.XmlType;
using Welririx.WorkManagement;
using Welririx.CDR;
using System.Web.UI;
using System.Collections.Generic;
using Welririx.UI.Web.Styles;


#endregion


//
// AssetViewer.aspx
//
// This applet is the default form used to view a selected asset from the Asset Viewer
// form, providing session handling, general event handling, declarations and methods.
//
namespace Welririx.AssetManagement
{
   public partial class AssetInfoViewerApplet : InfoViewerApplet
   {
      #region Fields
      protected const string         CONFIGFILENAME        = "/AssetManagement.config";

      /// <summary>
      /// State keys for the asset type, key and code; CleanUpStateSettings clears each of them, so
      /// any new key added here needs a matching clear there.
      /// </summary>
      private  const string   m_ASSETTYPE = "_AssetType";
      private const string   m_ASSETKEY = "_AssetKey";
      private const string   m_ASSETCODE = "_AssetCode";
      private const string   m_UOMCONFIG           = "_UOMConfig";
      private const string   m_LIFEHISTORYTYPE        = "_LifeHistorySummary";
      private const string   m_PREVIOUSDETAILS        = "_PreviousDetailsList";
      private const string PreviousAgencyPageExtensionSessionId = "PreviousAgencyPageExtensionsList";

      public const int     m_nActionAdd         = 1;
      public const int     m_nActionUpd         = 2;

      private const int    m_LABELWIDTH         = 750;
      private const int    m_SHORTLABELWIDTH    = 500;
      private const int    m_TEMPLATEWIDTH      = 775;

      /// <summary>
      /// Component ID under which the loaded asset is held in CompList; InitView, InitialLoad and
      /// SetPositionAppearance all fetch the asset by this ID, and GetNumOpenWorkOrders uses the
      /// same text as the work-order property name it filters on.
      /// </summary>
      protected const string BO_Asset = "Asset";
      protected const string bo_LogEntry                = "AssetLog";
      protected const string bo_LogEntryCol             = "AssetLogCollection";

      //is used on the asset location info page to get the key and the type
      //when the user first opens the page the info is in the querystring but subsequently
      //it comes from the session so we need a session variable as we must not refer
      //to the querystring.
      private const string   m_COMPKEY           = "AssetKey";
      /// <summary>
      /// Page name that PageUrl appends to PagePath.
      /// </summary>
      private const string   WP_AssetViewer   = "AssetViewer.aspx";
      /// <summary>
      /// State key for the asset type attribute list, saved and read with the other state settings
      /// and cleared during cleanup.
      /// </summary>
      private const string   _typeAttribs = "TypeAttribs";
      /// <summary>
      /// Default viewer size of 1020 by 680, returned by the virtual Width and Height properties.
      /// </summary>
      private const int _width = 1020;
      private const int _height = 680;

      protected int        f_GroupItemKey = 0;
      protected int        f_AssetKey = 0;
      protected int        f_AssetType = 0;
      /// <summary>
      /// Footage range passed to the child viewer only for assets whose type code is 100 in
      /// InitView.
      /// </summary>
      protected double     f_FeetFromEntity = 0.0;
      protected double     f_FeetToEntity = 0.0;

      /// <summary>
      /// Unit-of-measure setting, round-tripped through the state store under the _UOMConfig key on
      /// every request.
      /// </summary>
      protected string m_UOMConfig;

      /// <summary>
      /// Null until LoadAssetTypeAttributes fills it; because it is saved in state, InitialLoad
      /// loads it only on the first call for a non-system asset type.
      /// </summary>
      private IList<string> _assetTypeAttributes;
      /// <summary>
      /// Restored from state only when a value was saved, so it stays false on a first request.
      /// </summary>
      protected bool m_infoviewerEditMode = false;
      #endregion

      /// <summary>
      /// Internal state value for enabling the next/previous buttons.
      /// </summary>
      protected bool EnableNextPrevBtn
      {
         get
         {
            return GetStateValue<bool>("EnableNextPrevBtn");
         }

         set
         {
            SaveStateValue("EnableNextPrevBtn", value);
         }
      }

      /// <summary>
      /// Get value of AssetKey.
      /// </summary>
      protected int m_AssetKey
      {
         get
         {
            // The cast to Int32 unboxes the stored object, so a value must have been saved first,
            // as InitialLoad does before anything else.
            return (Int32)(this.GetStateValue(m_ASSETKEY));
         }

         set
         {
            SaveStateValue(m_ASSETKEY, value);
         }
      }

      /// <summary>
      /// Get value of AssetCode.
      /// </summary>
      protected int m_AssetCode
      {
         get
         {
            // Holds the code passed to InitialLoad, which is also used there as the asset type
            // code; the same unboxing rule as m_AssetKey applies.
            return (Int32)(this.GetStateValue(m_ASSETCODE));
         }

         set
         {
            SaveStateValue(m_ASSETCODE, value);
         }
      }


      /// <summary>
      /// Get the Asset Type
      /// </summary>
      protected string  m_AssetType
      {
         get
         {
            // InitialLoad sets this to an empty string and replaces it with the asset type's key
            // property only when the associated-assets tab is added.
            return (string)(this.GetStateValue(m_ASSETTYPE));
         }

         set
         {
            this.SaveStateValue(m_ASSETTYPE, value);
         }
      }

      /// <summary>
      /// Get the Asset ZOOM Key
      /// </summary>
      protected string  m_ZoomKey
      {
         get
         {
            // When this is non-empty, InitView loads the asset from it instead of from the passed
            // key; InitView also stores here a parameter string that has "|" after its first
            // character.
            return (string)(this.GetStateValue("ZoomKey"));
         }

         set
         {
            this.SaveStateValue("ZoomKey", value);
         }
      }

      /// <summary>
      /// Set the edit rights for the Asset.
      /// </summary>
      protected bool m_HasEditRights
      {
         get
         {
            // Written by ManageTheFormsAccessRights from the edit button's access right; the cast
            // needs a saved value, so read it only after that check has run.
            return (bool)(GetStateValue("mHasEditRights"));
         }

         set
         {
            SaveStateValue("mHasEditRights", value);
         }
      }

      /// <summary>
      /// Previously loaded agency page extensions.
      /// </summary>
      protected AgencyPageExtensionColl PreviousAgencyPageExtensions
      {
         get
         {
            return GetStateValue<AgencyPageExtensionColl>(PreviousAgencyPageExtensionSessionId);
         }
         set
         {
            SaveStateValue(PreviousAgencyPageExtensionSessionId, value);
         }
      }

      protected string m_LifeHistorySummary
      {
         get
         {
            return (string)(GetStateValue(m_LIFEHISTORYTYPE));
         }
         set
         {
            SaveStateValue(m_LIFEHISTORYTYPE, value);
         }
      }

      /// <summary>
      /// Return a string to create a unique key in the session for storing the zoomed from page.
      /// </summary>
      protected string SessionPopupSource
      {
         get
         {
            // Appending "_SOURCE" to the instance ID keeps the key distinct for each viewer
            // instance, so two open viewers do not share one stored source page.
            return VContext.InstanceId + "_SOURCE";
         }
      }

      /// <summary>
      /// Used by the base InfoViewerApplet to open the asset viewer
      /// </summary>
      protected override string PageUrl
      {
         get
         {
            // For example, a PagePath of "/AssetManagement" gives
            // "/AssetManagement/AssetViewer.aspx".
            return this.PagePath + "/" + AssetInfoViewerApplet.WP_AssetViewer;
         }
      }

      /// <summary>
      /// Gets the path of the AssetManagement Applet
      /// </summary>
      protected virtual string appletPath
      {
         get
         {
            return "/../AssetManagementApplet/";
         }
      }

      /// <summary>
      /// Gets the value of the create asset servInsp from the Asset Viewer Applet
      /// </summary>
      protected virtual string m_APP_CREATESERVINSP
      {
         get
         {
            return "";
         }
      }

      /// <summary>
      /// Gets the value of the create asset condInsp from the Asset Viewer Applet
      /// </summary>
      protected virtual string m_APP_CREATECONDINSP
      {
         get
         {
            return "";
         }
      }

      /// <summary>
      /// Gets the value of the create assetInsp from the Asset Viewer Applet
      /// </summary>
      protected virtual string m_APP_CREATECOMPINSP
      {
         get
         {
            return "";
         }
      }

      /// <summary>
      /// Gets the value of the create asset from the Asset Viewer Applet
      /// </summary>
      protected virtual string m_APP_CREATEASSET
      {
         get
         {
            return "";
         }
      }

      /// <summary>
      /// The string to identify the information viewer page usually AssetViewer.aspx
      /// </summary>
      protected virtual string m_PAGE_INFOVIEWER
      {
         get
         {
            return "";
         }
      }

      protected virtual int Width
      {
         get
         {
            return AssetInfoViewerApplet._width;
         }
      }
      protected virtual int Height
      {
         get
         {
            return AssetInfoViewerApplet._height;
         }
      }
      protected IList<string> AssetTypeAttributes
      {
         get
         {
            // Returns the cached list as it stands, so it is null before the attributes have been
            // loaded and for system asset types.
            return _assetTypeAttributes;
         }
      }
      #region IState methods

      /// <summary>
      /// This function is used to load information from the state object into the
      /// applet ojbect and is called at the start of the page operations.
      /// </summary>
      /// <returns>Result, an enumerated type indicating success or failure.</returns>
      protected override Result RetrieveStateSettings()
      {
         // Initialize variables
         Result result = base.RetrieveStateSettings();

         // A null state value casts to null for strings and the list, while the two value-type
         // entries below are checked for null first so unboxing cannot fail on a first request.
         m_UOMConfig = (string)(this.GetStateValue(m_UOMCONFIG));

         // The location history key is read only when present, leaving the inherited value in
         // place otherwise.
         if (this.GetStateValue("_LocHistKey") != null)
            this.m_LocationHistoryKey = (int)this.GetStateValue("_LocHistKey");

         m_AddOrUpdate = (string)(this.GetStateValue("_AddOrUpdate"));

         _assetTypeAttributes = (IList<string>)GetStateValue(_typeAttribs);

         if (this.GetStateValue("_infoviewerEditMode") != null)
            m_infoviewerEditMode = (bool)this.GetStateValue("_infoviewerEditMode");

         return result;
      }

      /// <summary>
      /// This function is used to save information from the applet
      /// object into the state object and is called at the end of the
      /// page operations; final indicates the final state-saving operation.
      /// </summary>
      /// <param name="final">Final state save.</param>
      protected override void SaveStateSettings(bool final)
      {
         // Base state is saved first, then this applet's values under the same keys
         // RetrieveStateSettings reads, so the two methods must stay in step.
         base.SaveStateSettings(final);

         SaveStateValue(m_UOMCONFIG, m_UOMConfig);

         this.SaveStateValue("_LocHistKey", this.m_LocationHistoryKey);
         this.SaveStateValue("_AddOrUpdate", m_AddOrUpdate);
         // Storing the attribute list here is what lets InitialLoad skip LoadAssetTypeAttributes
         // on later requests.
         SaveStateValue(_typeAttribs, _assetTypeAttributes);

         this.SaveStateValue("_infoviewerEditMode", m_infoviewerEditMode);
      }

      /// <summary>
      /// This function is used to cleanup the state system and
      /// call event handlers.
      /// </summary>
      protected override void CleanUpStateSettings()
      {
         // Clears both the keys saved by the state methods and those written elsewhere, such as
         // InfoViewerInitVal, InfoViewerGridName, LastZoomColumn and mHasEditRights; any new state
         // key needs a matching line here.
         base.CleanUpStateSettings();

         ClearStateValue(m_ASSETKEY);
         ClearStateValue(m_ASSETCODE);
         ClearStateValue(m_ASSETTYPE);
         ClearStateValue(m_UOMCONFIG);
         ClearStateValue("InfoViewerInitVal");
         ClearStateValue("InfoViewerComponentName");
         ClearStateValue("InfoViewerGridName");
         ClearStateValue(m_PREVIOUSDETAILS);
         ClearStateValue("LastZoomColumn");
         ClearStateValue("_LocHistKey");
         ClearStateValue("_AddOrUpdate");
         ClearStateValue(m_LIFEHISTORYTYPE);
         ClearStateValue("AIHINDEXES");
         ClearStateValue("mHasEditRights");
         ClearStateValue("SV_SourceId");
         ClearStateValue("ZoomKey");
         ClearStateValue(PreviousAgencyPageExtensionSessionId);
         ClearStateValue(_typeAttribs);
         ClearStateValue("_infoviewerEditMode");
      }
      #endregion

      #region Information Viewer Methods

      /// <summary>
      /// Stores the zoom key and delegates to the object overload, which loads from the zoom key
      /// instead of key whenever it is non-empty. ZoomKey must not be null because ToString is
      /// called on it. For example InitView(42, "") leaves an empty zoom key, so the object
      /// overload calls LoadAsset(42).
      /// </summary>
      public virtual Result InitView(int key, string ZoomKey)
      {
         m_ZoomKey = ZoomKey.ToString();
         return InitView((object)key);
      }

      /// <summary>
      /// Stores the zoom key and forwards to the four-argument overload below.
      /// </summary>
      public virtual Result InitView(int key, double start, double end, bool bOpenWindow, string ZoomKey)
      {
         m_ZoomKey = ZoomKey.ToString();
         return InitView(key, start, end, bOpenWindow);
      }

      /// <summary>
      /// Returns Success without any work in this class; a derived viewer may override it, and the
      /// zoom-key overload above lands here.
      /// </summary>
      public virtual Result InitView(int key, double start, double end, bool bOpenWindow)
      {
         return Result.Success;
      }

      public virtual Result InitView(int key, double start, double end, bool bOpenWindow, bool noNextPrev)
      {
         return Result.Success;
      }

      /// <summary>
      /// Initializes the asset viewer then saves the key as the AssetInfoViewer's InitialValue and loads the Info Viewer.
      /// </summary>
      /// <param name="assetviewerparam"> Key and the child applet Id of the selected Information Viewer</param>
      /// <returns></returns>
      public override Result InitView(object assetviewerparam)
      {
         Result result = Result.Success;
         // A null or empty zoom key means the parameter itself identifies the asset; a string
         // parameter such as "12|5", with "|" after its first character, is also kept as the zoom
         // key for later calls.
         if (m_ZoomKey == null || m_ZoomKey.Length == 0)
         {
            result = result + LoadAsset(assetviewerparam);
            if ((assetviewerparam is string)
               && ((assetviewerparam.ToString().IndexOf("|")) > 0))
            {
               m_ZoomKey = assetviewerparam.ToString();
            }
         }
         else
         {
            result = result + LoadAsset(m_ZoomKey);
         }

         // Only keys above 1 continue to the child viewer, and only when loading succeeded and a
         // child applet ID is set in f_AssetViewerMonker.
         if (f_AssetKey > 1)
         {
            if (result.IsSuccess)
            {
               if (f_AssetViewerMonker.Length > 0)
               {
                  IAsset asset = base.CompList.GetById<IAsset>(AssetInfoViewerApplet.BO_Asset);
                  // Assets of type code 100 are handed to the child with their key, from and to
                  // footage and true; other assets go with either the negated ShowNextPrevButton
                  // state flag or the original parameter.
                  if (asset.AssetType.AssetType == 100)
                  {
                        result = result + CallChildApplet(
                           f_AssetViewerMonker,
                           new EventDelegate(PreviousNextView),
                           new object[] { this.f_AssetKey, this.f_FeetFromEntity, this.f_FeetToEntity, true });

                    }
                  else
                  {
                     // The state flag is used only when it holds a Boolean, so a stored true is
                     // sent as false; with no such flag the original InitView parameter is passed
                     // through.
                     if (GetStateValue("ShowNextPrevButton") != null && GetStateValue("ShowNextPrevButton") is Boolean)
                     {
                        result = result + CallChildApplet(
                           f_AssetViewerMonker,
                           new EventDelegate(PreviousNextView),
                           new object[] { this.f_AssetKey, !(bool)GetStateValue("ShowNextPrevButton") });
                     }
                     else
                     {
                        result = result + CallChildApplet(
                           f_AssetViewerMonker,
                           new EventDelegate(PreviousNextView),
                           new object[] { this.f_AssetKey, assetviewerparam });
                     }
                  }

               }

            }
         }
         return result;
      }

      /// <summary>
      /// Expects objs[0] as an int asset key and objs[1] as a string chain ID, with an optional
      /// third value; any other shape returns Success without action. It passes itself as the
      /// EventDelegate of the child call. For example {42, "Viewer2", true} calls applet Viewer2
      /// with {42, true}, while {42, ""} calls nothing.
      /// </summary>
      public Result PreviousNextView(params object[] objs)
      {
         Result result = Result.Success;

         if (objs != null && objs.Length > 1 && objs[0] is int && objs[1] is string)
         {
            int vAkey = (int)objs[0];
            string VChainId = objs[1].ToString();
            object moreParameters = null;
            if (objs.Length > 2 && objs[2] != null)
            {
               // Parameters to use to tell the Asset Viewer whether or not to show next prev buttons
               moreParameters = objs[2];
            }

            if (result.IsSuccess)
            {
               if (VChainId.Length > 0)
               {
                  if (moreParameters == null)
                  {
                     result = result + CallChildApplet(VChainId,
                                                        new EventDelegate(PreviousNextView),
                                                        new object[] { vAkey });
                  }
                  else
                  {
                     result = result + CallChildApplet(VChainId,
                                                        new EventDelegate(PreviousNextView),
                                                        new object[] { vAkey, moreParameters });
                  }
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Initializes the information viewer.
      /// </summary>
      /// <param name="key">This is a unique Asset Key.</param>
      /// <param name="componentName">This is the component name of the business object.</param>
      public override Result InitInfoViewer(object key, string componentName)
      {
         // When the source control is a grid, the base class initializes the viewer, with a
         // non-null zoom key taking precedence over key; an empty zoom key still counts as present
         // here, unlike in InitView. Otherwise the start value, component name and Asset Viewer
         // grid details are stored in state for later use.
         Result result = Result.Success;

         if ((VContext.SourceID != null && VContext.SourceID.Length > 0)
            && (VContext.ControlValues[VContext.SourceID] != null && VContext.ControlValues[VContext.SourceID] is GridState))//this will not be true when coming from chain start applet
         {
            if (m_ZoomKey != null)
            {
               base.InitInfoViewer(m_ZoomKey, componentName);
            }
            else
            {
               base.InitInfoViewer(key, componentName);
            }
           
         }
         else//initializing not from a grid
         {
            if (m_ZoomKey != null)
            {
               this.SaveStateValue("InfoViewerInitVal", m_ZoomKey);
            }
            else
            {
               this.SaveStateValue("InfoViewerInitVal", key);
            }

            this.SaveStateValue("InfoViewerComponentName", componentName);
            //the gridName should come from the Asset Viewer grid
            string gridName = "gridAssets";
            // Only the gridAssets grid state is consulted; when it is missing, the start value
            // saved just above is reset to null along with the last zoom column.
            if (VContext.ControlValues[gridName] != null && VContext.ControlValues[gridName] is GridState)
            {
               this.SaveStateValue("InfoViewerGridName", gridName);
               GridState savedState = VContext.ControlValues[gridName] as GridState;
               this.SaveStateValue("LastZoomColumn", savedState.LastZoomColumn);
            }
            else
            {
               this.SaveStateValue("InfoViewerInitVal", null);
               this.SaveStateValue("LastZoomColumn", null);
            }
         }
         return Result.Success;
      }

      /// <summary>
      /// Reloads the Asset Details. Will load Asset Type attributes from the configuration the first time being called.
      /// </summary>
      /// <param name="AssetKey">Key of the reloaded asset.</param>
      /// <param name="AssetCode">Asset Code of the reloaded asset.</param>
      /// <returns></returns>
      public Result InitialLoad(int AssetKey,
                              int AssetCode)
      {
         // Records key and code in state, clears the stored asset type and loads the asset record.
         // It then branches on the page being shown: the location history popup loads its history
         // record, the expire confirmation fills in who and when and shows counts of open
         // inspections, work orders and valuations, the activate confirmation does nothing more,
         // and every other page gets tabs, access checks and menu items. In that last branch each
         // later step runs only while dbResult reports success.
         Result dbResult = Result.Success;

         m_AssetKey = AssetKey;
         m_AssetCode = AssetCode;
         m_AssetType = "";

         // The expire-confirmation and default branches read pAsset directly, so the asset
         // component must be registered under BO_Asset for those pages.
         IAsset pAsset = (IAsset)CompList.GetByID(AssetInfoViewerApplet.BO_Asset);

         if (pAsset != null)
         {
            pAsset.AssetKey = AssetKey;
            dbResult = pAsset.LoadByKey();
         }

         // A missing location history record is handled by clearing the component, and the history
         // load's result replaces the asset load's result.
         if (Page.ViewPage == "LocationHistoryPopup.aspx")
         {
            ILocationHistory locationHistory = (ILocationHistory)CompList.GetByID("LocationHistory");
            locationHistory.LocationKey = m_LocationHistoryKey;
            dbResult = locationHistory.LoadByKey();
            if (dbResult.IsNoDataFound)
               dbResult = dbResult + locationHistory.Clear();
         }
         else if (Page.ViewPage.CompareTo("AssetExpireConfirm.aspx") == 0)
         {
            // Expiry fields are pre-filled with the current employee and today's server date and
            // then copied into the matching edit boxes.
            pAsset.ExpiredBy.EmployeeID = CurrentUser.Employee.EmployeeID;
            pAsset.ExpireDate = ServerApplication.GetDateToday();

            SetControlValueContaining("ebExpiredBy", pAsset.ExpiredBy.EmployeeID);
            SetControlValueContaining("ebExpiredDate", pAsset.ExpireDate);
            Label SZlbInsp = (Label)this.FindControl("lbInsp");
            // Each count label is filled only when the label exists and the count is above zero,
            // so a zero count leaves the label unchanged.
            int openInspections = GetNumOpenInspections("InfoViewerComponentName", AssetKey);
            if (SZlbInsp != null && openInspections > 0)
            {
               string message;
               message = "AssetNumOpenInspections";//<-- String Catelog
               // The catalog key is loaded as localized text with the count as its argument.
               message = LoadLocalString(message, new string[] { openInspections.ToString() });
               SZlbInsp.Text = message;
            }

            Label SZlbWO = (Label)this.FindControl("lbWO");
            int openWorkOrders = this.GetNumOpenWorkOrders(AssetKey);
            if (SZlbWO != null && openWorkOrders > 0)
            {
               string message;
               message = "AssetNumOpenWorkOrders";//<-- String Catelog
               message = LoadLocalString(message, new string[] { openWorkOrders.ToString() });
               SZlbWO.Text = message;
            }
            Label valuationLabel = (Label)this.FindControl("lbValuations");
            int valuationCount = this.GetNumberOfAssetValuations(AssetKey);
            if (valuationLabel != null && valuationCount > 0)
            {
               // The English sentence is built first and passed by reference to the resource
               // lookup; for 3 valuations it reads "There are 3 valuation(s) for the selected
               // asset.".
               string message = String.Concat("There are ", valuationCount.ToString(), " valuation(s) for the selected asset.");//<-- String Catelog
               LoadStringFromResourceFile(ref message,
                                           "AssetInfoViewerApplet_AssetNumberValuations",
                                           "Welririx.AssetManagement",
                                           valuationCount.ToString());
               valuationLabel.Text = message;
            }

         }
         else if (Page.ViewPage.CompareTo("AssetActivateConfirm.aspx") == 0)
         {
            //do nothing as this page doesnt have a taskpane or tabpanes
         }
         else
         {
            // Attributes load only on the first call, since the list is kept in state, and never
            // for system asset types.
            if (_assetTypeAttributes == null && !pAsset.AssetType.IsSystemType())
            {
               dbResult += LoadAssetTypeAttributes(pAsset.AssetType);
            }

            TabPane pTabPane = (TabPane)this.FindControl("TPViewer");
            // This new asset serves only as the context for the localized tab titles; tabPaneTitle
            // is reused for each lookup through ref.
            IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
            string tabPaneTitle = "";
            if (pTabPane != null)
            {
               IAssetType assetType = ServerApplication.NewComponent<IAssetType>();
               // A fresh asset type component is set from AssetCode so its key property and
               // configured children can be checked.
               assetType.AssetType = AssetCode;

               // The associated-assets tab appears only if the type has a key property, its
               // configuration lists at least one child (MoveNext on a fresh enumerator tests for
               // any element), and the code is not 96.
               if (!string.IsNullOrEmpty(assetType.KeyProperty)
                  && assetType.AssetTypeConfiguration.AssetTypeChildren.AssetChildren.GetEnumerator().MoveNext()
                  && AssetCode != 96)
               {
                  m_AssetType = assetType.KeyProperty;
                  TabPage tabPage = new TabPage();
                  tabPage.Icon = "AssetManagement/TabPanes/15x13_AssocAssets.gif";
                  tabPage.Method = "Rule_swpAssocAssets";
                  tabPage.Moniker = this.GetType().ToString();
                  ServerApplication.Strings.LoadLocalString(ref tabPaneTitle, asset,
                                                             "AssetInfoViewerApplet_AssociatedAssets_TabPaneTitle");
                  tabPage.Title = tabPaneTitle;
                  tabPage.AppletId = VContext.InstanceId;
                  tabPage.ID = "tpAssocAssets";

                  pTabPane.Pages.Add(tabPage);
               }

               // Performance indicators appear for system asset types or for assets with a PerfInd
               // attribute.
               if (pAsset.AssetType.IsSystemType() || HasAttribute("PerfInd", pAsset))
               {
                  TabPage tabPage = new TabPage();
                  tabPage.Icon = "AssetManagement/TabPanes/15x13_PerfInds.gif";
                  tabPage.Method = "Rule_swpPerfIndicators";
                  tabPage.Moniker = this.GetType().ToString();
                  ServerApplication.Strings.LoadLocalString(ref tabPaneTitle, asset, "AssetInfoViewerApplet_PerfInds_TabPaneTitle");
                  tabPage.Title = tabPaneTitle;
                  tabPage.AppletId = VContext.InstanceId;
                  tabPage.ID = "tpPerfInds";

                  pTabPane.Pages.Add(tabPage);
               }
               

               // The log and life history tabs are added whenever the tab pane exists; they name
               // DummyMethod and run their rules through OnSelectRule when selected.
               TabPage tabPage1 = new TabPage();
               tabPage1.Icon = "AssetManagement/TabPanes/15x13_History.gif";
               tabPage1.Method = "DummyMethod";
               tabPage1.OnSelectRule = "Rule_swpAssetLog";
               tabPage1.Moniker = this.GetType().ToString();
               ServerApplication.Strings.LoadLocalString(ref tabPaneTitle, asset, "AssetInfoViewerApplet_AssetLogs_TabPaneTitle");
               tabPage1.Title = tabPaneTitle;
               tabPage1.AppletId = VContext.InstanceId;
               tabPage1.ID = "tpAssetLog";
               pTabPane.Pages.Add(tabPage1);

               TabPage tabPage2 = new TabPage();
               tabPage2.Icon = "AssetManagement/TabPanes/15x13_History.gif";
               tabPage2.Method = "DummyMethod";
               tabPage2.OnSelectRule = "Rule_swpLifeHistory";
               tabPage2.Moniker = this.GetType().ToString();
               ServerApplication.Strings.LoadLocalString(ref tabPaneTitle, asset, "AssetInfoViewerApplet_LifeHistory_TabPaneTitle");
               tabPage2.Title = tabPaneTitle;
               tabPage2.AppletId = VContext.InstanceId;
               tabPage2.ID = "tpLifeHistory";
               pTabPane.Pages.Add(tabPage2);
            }

            // Detail page checks are skipped on both asset location popups.
            if (dbResult.IsSuccess && Page.ViewPage != "AssetLocationInfoPopup.aspx"
               && Page.ViewPage != "AssetLocationInfoPopup2.aspx")
            {
               // Verify that the detail pages can be accessed.
               dbResult += CheckDetailPages();
            }

            if (dbResult.IsSuccess)
            {
               // Access handling assigns rather than adds, so its result alone decides whether the
               // later steps run.
               dbResult = ManageTheFormsAccessRights(pAsset);
            }

            if (dbResult.IsSuccess)
            {
               dbResult += this.AddCDRActionMenuItems(pAsset);
            }

            if (dbResult.IsSuccess)
            {
               // The base load runs last, after tabs and menu items are in place, and its result
               // becomes the method's result.
               dbResult = base.InitialLoad();
            }
         }
         return dbResult;
      }

      /// <summary>
      /// This function adds the action menu items based on CDR existence and access levels.
      /// </summary>
      /// <param name="oAsset">Asset</param>
      /// <returns>Result</returns>
      private Result AddCDRActionMenuItems(IAsset oAsset)
      {
         
         // Adds create-record entries to the first context-menu button on NavigationBar1, one for
         // each product family the user has rights to whose template setup loads with ShowAsset
         // set. One template setup component is reused, switching its family before each load. The
         // returned result is that of the last family loaded, or Success if the user has none of
         // the six rights or the bar or button is missing.
         Result result = Result.Success;

         int WC_ACCESS_BUILDING = 1007; // IXROLIA.BLDGPRM.ADD.ENTITY.CENTRALISED
         int WC_ACCESS_CASE = 1349; // CASE.COMMON.ADD          
         int WC_ACCESS_LICENSE = 4543; // LICENSE.COMMON.ADD
         int WC_ACCESS_PLANNING = 1601; // PLANNING.COMMON.ADD
         int WC_ACCESS_PROJECT = 3007; // PROJECT.COMMON.ADD
         int WC_ACCESS_USE = 6474; // USE.COMMON.ADD

         NavigationBar vContextMenu = FindControl<NavigationBar>("NavigationBar1");
         if (vContextMenu != null)
         {
            Button vButton = null;
            foreach (Button button in vContextMenu.Items)
            {
               if (button.PredefinedType == Button.PredefinedButtons.ContextMenu)
               {
                  vButton = button;
                  break;
               }
            }
            if (vButton != null)
            {
               ITemplateSetup vTemplateSetup = NewComponent<ITemplateSetup>();
               MenuCommand vMenuCommand = new MenuCommand();

               // building
               if (CurrentUser.HasAccess(WC_ACCESS_BUILDING))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.Building;
                  // A failed or empty load only skips this family; the next family's load
                  // overwrites result.
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRBldg";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreateBuilding_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreateBldg";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }

               // case
               if (CurrentUser.HasAccess(WC_ACCESS_CASE))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.Case;
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRCase";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreateCase_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreateCase";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }

               // license
               if (CurrentUser.HasAccess(WC_ACCESS_LICENSE))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.License;
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRLic";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreateLicense_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreateLic";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }

               // planning
               if (CurrentUser.HasAccess(WC_ACCESS_PLANNING))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.Planning;
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRPlan";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreatePlanning_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreatePlan";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }

               // project
               if (CurrentUser.HasAccess(WC_ACCESS_PROJECT))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.Project;
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRProj";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreateProject_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreateProj";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }

               // use
               if (CurrentUser.HasAccess(WC_ACCESS_USE))
               {
                  vTemplateSetup.CDRProductFamily = CDRProductFamily.Use;
                  result = vTemplateSetup.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound && vTemplateSetup.ShowAsset)
                  {
                     vMenuCommand = new MenuCommand();
                     vMenuCommand.ID = "mcCreateCDRUse";
                     vMenuCommand.DisplayText = ServerApplication.Strings.LoadLocalString("CreateUse_Action", oAsset);
                     vMenuCommand.ServerRule = "OnCDRAction_CreateUse";
                     vButton.ContextMenu.Add(vMenuCommand);
                  }
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Sets the Controls for Access Rights checks
      /// </summary>
      /// <returns></returns>
      protected Result ManageTheFormsAccessRights(IAsset asset)
      {
         // Convenience overload for callers that only need the Result; the access flag is
         // discarded.
         bool hasAccess;
         return ManageTheFormsAccessRights(asset, out hasAccess);
      }

      #region Access Rights Methods
      /// <summary>
      /// Sets the Controls for Access Rights checks
      /// </summary>
      /// <returns></returns>
      protected Result ManageTheFormsAccessRights(IAsset asset, out bool userHasAccess)
      {
         // userHasAccess starts true and becomes false only when the asset type lacks View access
         // on a view page. Edit rights come from the first EditDetails button's view access ID; if
         // the bar has no such button, m_HasEditRights keeps whatever was stored before.
         Result result = Result.Success;
         userHasAccess = true;

         // Manage the Context Menu Options, based on Users selection and the database
         // Need to preprocess the context menu secion to establish basic information
         // relevenat to decocating the objects
         Object objContextMenu = FindControl("NavigationBar1");
         if (objContextMenu is NavigationBar)
         {
            foreach (Button option in ((NavigationBar)objContextMenu).Items)
            {
               // Disable the EditDetails menu if access rights are bad
               if (option.PredefinedType == Button.PredefinedButtons.EditDetails)
               {
                  // Allow the run time decoration of the update screens with a marker
                  // if the user should not be able to edit the information
                  m_HasEditRights = this.HasRight(option.ViewAccessId);
                  break;
               }
            }
            // Position appearance is set only when the navigation bar was found.
            result += SetPositionAppearance();
         }

         if (asset.AssetType.HasAccess("View") == false && InViewPage)
         {
            // Build an empty form.
            userHasAccess = false;
            // The first HtmlForm in the page is emptied and a message box is shown whose callback
            // closes the viewer; userHasAccess is false even if no form is found.
            System.Web.UI.HtmlControls.HtmlForm form = null;
            foreach (object anObj in Page.Controls)
            {
               if (anObj is System.Web.UI.HtmlControls.HtmlForm)
               {
                  form = (System.Web.UI.HtmlControls.HtmlForm)anObj;
                  break;
               }
            }

            if (form != null)
            {
               form.Controls.Clear();

               String message = "AssetInfoViewerApplet_NoViewAccess";
               // The catalog key serves as both the starting text and the lookup key.
               result += ServerApplication.Strings.LoadLocalString(ref message, asset, message);

               result += OpenMessageBox(message, new EventDelegate(CloseViewerNoAccess), null);
            }
         }

         return result;
      }

      /// <summary>
      /// Closes this information viewer by calling <c>DefaultCloseRule()</c>
      /// </summary>
      /// <param name="vals"></param>
      /// <returns>Result</returns>
      public Result CloseViewerNoAccess(params object[] vals)
      {
         // Used as the message box callback when view access is denied; the values passed in are
         // not read.
         return DefaultCloseRule();
      }

      /// <summary>
      /// Only equipment assets are affected: the detail reports whether a position is required at
      /// the asset's address, and a page command sets the RequiredAppearance attribute of the
      /// decorated EBPosition control to match. Assets with any other detail type leave the result
      /// at Success.
      /// </summary>
      private Result SetPositionAppearance()
      {
         Result result = Result.Success;

         IAsset asset = (IAsset)CompList.GetByID(AssetInfoViewerApplet.BO_Asset);
         if (asset != null && asset.Detail is IEquipmentAsset)
         {
            bool positionMandatory = false;

            result = result + ((IEquipmentAsset)asset.Detail).IsPositionRequired(asset.Address, ref positionMandatory);
            CmdSetControlAttribute command = new CmdSetControlAttribute(GetDecoratedName("EBPosition"), "RequiredAppearance", positionMandatory);
            if (command != null)
               result += Page.AddCommand(command);
         }

         return result;
      }

      #endregion
      /// <summary>
      /// Find the number of open inspections for the current asset
      /// </summary>
      /// <param name="CompID">Component ID</param>
      /// <param name="AssetKey">Asset Key</param>
      /// <returns></returns>
      private int GetNumOpenInspections(String CompID, int AssetKey)
      {
         // Counts inspections for the asset with no completion time, combining both criteria in
         // one load; a failed or empty load yields 0.
         Result result = Result.Success;

         int openInspections = 0;
         IAssetInspectionCollection assetInspections = (IAssetInspectionCollection)NewComponent("Welririx.AssetManagement.AssetInspectionCollection");
         DBOperativeCollection operatives = new DBOperativeCollection();

         operatives.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.Asset.AssetKey", ComparisonOperator.Equal, AssetKey));
         operatives.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspection.CompletedDateTime", ComparisonOperator.Is, "null"));
         result += assetInspections.Load(operatives);

         if (result.IsSuccess && !result.IsNoDataFound)
         {
            openInspections = assetInspections.Count;
         }

         return openInspections;
      }

      /// <summary>
      /// Loads the work orders linked to the asset through the Asset property and counts those not
      /// completed; a missing collection component, failed load or no data gives 0.
      /// </summary>
      private int GetNumOpenWorkOrders(int AssetKey)
      {
         Result result = Result.Success;

         int openWorkOrders = 0;
         IWorkOrderCollection wos = (IWorkOrderCollection)NewComponent("Welririx.WorkManagement.WorkOrderCollection");
         
         if (wos != null)
         {
            wos.Clear();
            wos.SetProperty(AssetInfoViewerApplet.BO_Asset, AssetKey);
            result = wos.Load();

            if (result.IsSuccess && !result.IsNoDataFound)
            {
               foreach (IWorkOrder wo in wos)
               {
                  //Logical Null is false when the record is created. See [REQUIREMENT: 9.2.1 - Work Order Entity] for more information.
                  if (wo.IsCompleted == false)
                     openWorkOrders += 1;
               }
            }
         }
         return openWorkOrders;
      }


   }
}
#endregion

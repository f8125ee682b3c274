/*
 * Drives the page for viewing and updating one service inspection of an asset. InitView loads the
 * service inspection and a matching asset inspection into CompList, and every rule later reads
 * them by the ID constants. View, update and duplicate actions depend on access paths built from
 * the asset type and the inspection type code. SetupInfoViewerPage fills drop-downs, grids and
 * tabs. It runs from InitialLoad and again from the Next/Previous handlers. UpdateInspInfo saves
 * both inspections, and for a completed record that is not cancelled it advances the linked
 * schedule.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Xml;

using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Core.JobProcessing;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Business.DataMapping;
using Welririx.Core.UnitsOfMeasure;
using Welririx.UI.Web;
using Welririx.UI.Web.Providers;
using Welririx.UI.Web.Constants;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Rules;
using Welririx.UI.Web.Security;
using Welririx.Search;
using Welririx.Batch;
using Welririx.AssetManagement.Inspections;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.Plant;
using Welririx.AssetManagement.Roadway;
using Welririx.ResourcesManager.Scheduling;
using Welririx.Resources;
using Welririx.Lookup;
using Welririx.AssetManagement.Reporting;
using Welririx.Contract;
using ResourceUsage = Welririx.Core.ConfigurationNew.Derived.ResourceUsage;

namespace Welririx.AssetManagement
{
  /// Applet AssetUpdateServiceInspApplet (for generic Inspection)
  public class AssetUpdateServiceInspApplet : Welririx.UI.Web.InfoViewerApplet
  {

    #region "Constants"
    
    /// <summary>
    /// Appended to ServerApplication.Path to load the XML file. Its LENGTH units-of-measure nodes
    /// fill the UOM drop-downs, and its ROADWAY nodes supply the unit label on the roadway history
    /// tab.
    /// </summary>
    protected const string CONFIGFILENAME = @"/AssetManagement.config";

    /// <summary>
    /// IDs under which components are registered in CompList and fetched by the rules. m_ASSET is
    /// also the name of the service inspection property that holds the asset. The two log IDs match
    /// what SetDefaultValues registers.
    /// </summary>
    protected const string m_ASSET = "Asset";
    protected const string m_CL_SERVINSP = "ServiceInsp";
    protected const string m_CL_ASSETINSP = "AssetInsp";
    protected const string m_CL_SERVINSPNDXHIST = "IndexHistories";
    protected const string m_CL_SERVINSPTYPE = "ServiceInspType";
    protected const string m_INSPSAFETYMESSAGES = "InspectionSafetyMessages";
    protected const string _LogEntry = "AssetInspLog";
    protected const string _LogEntryCol = "AssetInspLogCollection";

    // Schedule related		
    private const string m_EmpSchedule = "EmployeeSchedules";
    /// <summary>
    /// CompList IDs for the four schedule collections that SetDefaultValues creates and
    /// LoadSchedulesGrids loads, in that order.
    /// </summary>
    private const string m_FeqSchedule = "FleetEqSchedules";
    private const string m_PeqSchedule = "PlantEqSchedules";
    private const string m_VehSchedule = "VehicleSchedules";

    #endregion


    #region Override Attribute

    /// <summary>
    /// Relative folder appended to PagePath to reach this applet's .aspx and .ascx files.
    /// InfoNext/Previous and Swap_RoadwayHistory build the same folder from a literal string, so
    /// overriding this property does not change those paths.
    /// </summary>
    protected virtual string m_APPLETPATH
    {
      get { return @"/../AssetManagementApplet/";  }
    }

    /// <summary>
    /// Hooks for a derived applet to override: the page name used for printing and page extensions,
    /// the default inspection access-group path, the monikers for index history and type detail,
    /// and the child applets for observations and the info button.
    /// </summary>
    protected virtual string m_PAGE_UPDATESERVINSPNAME
    {
      get { return ""; }
    }

    protected virtual string m_InspTypeAccessGroupPath
    {
      get { return ""; }
    }

    /// <summary>
    /// Stored in applet state so the Next/Previous handlers know whether a failed view check
    /// disabled the Update button on the previous record. A missing state value reads as false.
    /// </summary>
    protected bool ViewDisabled
    {
      get
      {
        return GetStateValue("ViewDisabled") != null && (bool)GetStateValue("ViewDisabled");
      }

      set
      {
        SaveStateValue("ViewDisabled", value);
      }
    }

    /// <summary>
    /// Must hold a dot after its seventh character. SetupInfoViewerPage and UpdateInspInfo cut it
    /// with Substring(7, ...) at the last dot, and a shorter value or one without that dot makes
    /// Substring throw.
    /// </summary>
    protected virtual string m_MON_INDXHIST
    {
      get { return ""; }
    }

    protected virtual string m_MON_SERVINSPTYPEINDX
    {
      get { return ""; }
    }

    protected virtual string m_MON_SERVINSPTYPEDETAIL
    {
      get { return ""; }
    }

    protected virtual string m_APP_CREATEOBS
    {
      get { return ""; }
    }

    protected virtual string m_APP_INFOBUTTON
    {
      get { return ""; }
    }

    #endregion

    #region "Retrieve, Save, And Clean State Settings"

    /// <summary>
    /// Restores the values that SaveStateSettings wrote under the same keys. The int cast unboxes
    /// the stored value, so state must already hold inspectionKey when this runs.
    /// </summary>
    protected override Result RetrieveStateSettings()
    {
      Result res = base.RetrieveStateSettings();
      inspectionKey = (int)GetStateValue("inspectionKey");
      lastMeasure1 = (string)GetStateValue("lastMeasure1");
      lastMeasure2 = (string)GetStateValue("lastMeasure2");
      return res;
    }

    /// <summary>
    /// The base state is saved first, then the applet's own fields under fixed keys that the
    /// retrieve and clean-up methods also use.
    /// </summary>
    protected override void SaveStateSettings(bool final)
    {
      base.SaveStateSettings(final);
      SaveStateValue("inspectionKey", inspectionKey);
      SaveStateValue("lastMeasure1", lastMeasure1);
      SaveStateValue("lastMeasure2", lastMeasure2);
    }

    /// <summary>
    /// Also clears ViewDisabled, which is never written here because its setter stores the value
    /// immediately.
    /// </summary>
    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
      ClearStateValue("inspectionKey");
      ClearStateValue("lastMeasure1");
      ClearStateValue("lastMeasure2");
      ClearStateValue("ViewDisabled");
    }

    #endregion

    /// <summary>
    /// Registers the components the rules later fetch by ID: the safety-message collection, four
    /// schedule collections, a single log entry that OnAssetInspectionLogAdd reuses, and a log
    /// collection. The base defaults run first so the base components are already in CompList.
    /// </summary>
    protected override Result SetDefaultValues()
    {
      Result result = Result.Success;

      result = base.SetDefaultValues();

      base.CompList.Add("Welririx.AssetManagement.InspectionSafetyMessageCollection", m_INSPSAFETYMESSAGES);

      // Schedules
      IEmployeeScheduleCollection EmpSchedule = (IEmployeeScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.EmployeeScheduleCollection");
      base.CompList.Add(EmpSchedule, m_EmpSchedule);

      IFleetEquipmentScheduleCollection FeqSchedule = (IFleetEquipmentScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.FleetEquipmentScheduleCollection");
      base.CompList.Add(FeqSchedule, m_FeqSchedule);

      IPlantEquipmentScheduleCollection PeqSchedule = (IPlantEquipmentScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.PlantEquipmentScheduleCollection");
      base.CompList.Add(PeqSchedule, m_PeqSchedule);

      IVehicleScheduleCollection VehSchedule = (IVehicleScheduleCollection)NewComponent("Welririx.ResourcesManager.Scheduling.VehicleScheduleCollection");
      base.CompList.Add(VehSchedule, m_VehSchedule);

      // new log
      IAssetInspectionLog LogEntry = (IAssetInspectionLog) NewComponent("Welririx.AssetManagement.AssetInspectionLog");
      base.CompList.Add(LogEntry, _LogEntry);

      IAssetInspectionLogCollection LogEntryCol = (IAssetInspectionLogCollection) NewComponent("Welririx.AssetManagement.AssetInspectionLogCollection");
      base.CompList.Add(LogEntryCol, _LogEntryCol);

      return result;
    }

    /// <summary>
    /// Opens the page for one inspection. The key is kept in inspectionKey for later rules. The
    /// service inspection is loaded by InspectionNumber. An asset inspection with Source Service
    /// and the same asset type is then loaded for the same number, so both components describe one
    /// inspection when UpdateInspInfo saves them.
    /// </summary>
    public override Result InitView(object inspKey)
    {
      Result result = Result.Success;

      inspectionKey = Converter.CastToInt(inspKey);

      // m_CL_SERVINSP is passed here, and the next line fetches the component by that same ID.
      result += base.InitInfoViewer(inspKey, m_CL_SERVINSP);

      IComponent ServInsp = CompList.GetByID(m_CL_SERVINSP);
      ServInsp.SetProperty("InspectionNumber", inspectionKey);
      // The asset type for AssetInsp is read from this loaded record, so LoadByKey must come
      // before AssetInsp is built.
      result = ServInsp.LoadByKey();

      IAssetInspection AssetInsp = ServerApplication.NewComponent<IAssetInspection>();
      AssetInsp.InspectionNumber = inspectionKey;
      AssetInsp.Source = AssetInspectionSource.Service;
      AssetInsp.AssetType = (IAssetType)(ServInsp.GetProperty("Asset.AssetType"));
      result = AssetInsp.Load();

      CompList.Add(AssetInsp, m_CL_ASSETINSP);
      // The asset is also registered on its own so rules can reach it by m_ASSET.
      // InfoNext/Previous re-register it after moving to another record.
      CompList.Add(ServInsp.GetProperty(m_ASSET), m_ASSET);
      // Opens the update page at a fixed 870 by 736 size. The page's InitialLoad then adds
      // controls and tabs.
      result += OpenWindow(PagePath + m_APPLETPATH + "Inspections/AssetUpdateServiceInsp.aspx", 870, 736);

      return result;
    }

    /// <summary>
    /// Places a scheduling button just right of the crew-leader edit box. Left and Top may end in
    /// px, which is stripped before parsing. A Left of "120px" and a width of 100 give 120 + 100 -
    /// 5 = 215. The button's click runs the OnAddAssignSchedules rule.
    /// </summary>
    protected override Result InitialLoad(string id)
    {
      var result = base.InitialLoad(id);
      EditBox crewleadereditbox = (EditBox)FindControl("crewLeaderEditBox");
      if (crewleadereditbox != null)
      {
        double newEditBoxLeft = (crewleadereditbox.Left.Contains("px")) ? Converter.CastToDouble(crewleadereditbox.Left.Remove(crewleadereditbox.Left.Length - 2)) : Converter.CastToDouble(crewleadereditbox.Left);
        newEditBoxLeft = newEditBoxLeft + crewleadereditbox.Width.Value - 5;
        double newEditBoxTop = (crewleadereditbox.Top.Contains("px")) ? Converter.CastToDouble(crewleadereditbox.Top.Remove(crewleadereditbox.Top.Length - 2)) : Converter.CastToDouble(crewleadereditbox.Top);

        GroupBox sheduleGroupBox = (GroupBox)FindControl("scheduleGroupBox");
        if (sheduleGroupBox != null)
        {
          Welririx.UI.Web.Controls.Button addSchedulebutton = new Welririx.UI.Web.Controls.Button();

          addSchedulebutton.Style.Add("Top", newEditBoxTop.ToString());
          addSchedulebutton.Style.Add("Left", newEditBoxLeft.ToString());
          addSchedulebutton.ID = "bAssignToScheduling";
          addSchedulebutton.ClickRuleId = "OnAddAssignSchedules";
          // Clicking does not validate the page controls first, so the scheduler opens even while
          // other fields fail validation.
          addSchedulebutton.ValidatesPageControls = false;

          addSchedulebutton.PredefinedType = Welririx.UI.Web.Controls.Button.PredefinedButtons.None;
          addSchedulebutton.ButtonCssClass = "schedule";
          sheduleGroupBox.Controls.Add(addSchedulebutton);
        }
      }
      return result;
    }

    /// <summary>
    /// Base loading runs only on the main update page, while the access checks below run on every
    /// view. For a non-system asset type, the type's own inspection access path replaces the
    /// default, and its type number restricts the asset control. Paths are built as path + type
    /// code + /View and split on slashes: "A/B/" + "T1" + "/View" gives A, B, T1, View.
    /// </summary>
    protected override Result InitialLoad()
    {
      Result result = Result.Success;

      string assetMoniker = "";
      string InspTypeAccessPath = m_InspTypeAccessGroupPath;

      if (Page.ViewPage == "AssetUpdateServiceInsp.aspx")
      {
        result = base.InitialLoad();
      }

      IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);
      if (oServInsp != null)
      {
        IAssetType assetType = (IAssetType)oServInsp.GetProperty("Asset.AssetType");
        if (!assetType.IsSystemType())
        {
          assetMoniker = assetType.AssetType.ToString();
          InspTypeAccessPath = assetType.GetInspectionAccessPath();
        }

        //check if user have access to go view page, if not - display blank group box
        string sInspTypeCode = oServInsp.GetProperty("InspectionType.InspectionType").ToString();
        // Without the View right, the service viewer loads a blank group box and Update is
        // disabled. ViewDisabled records this for the Next/Previous handlers.
        if (!CurrentUser.HasAccess((InspTypeAccessPath + sInspTypeCode + "/View").Split('/')))
        {
          UserControlContainer serviceViewer = (UserControlContainer)FindControl("uccServiceViewer");
          serviceViewer.RemoteSource = PagePath + m_APPLETPATH + "Inspections/AssetUpdateServiceInspBlankGB.ascx";
          serviceViewer.PreLoad(VContext);
          ViewDisabled = true;
          result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", true));
        }
        else
        {
          ViewDisabled = false;
          result += SwapView("uccServiceViewer", PageUrl);
        }
        // The duplicate commands depend on the Add right on the same path.
        result = CheckActionItemAccess(InspTypeAccessPath + sInspTypeCode + "/Add");

        // set type list for the control
        if (!string.IsNullOrEmpty(assetMoniker))
        {
          AssetControl control = (AssetControl)FindControl("ACAsset");
          if (control != null)
          {
            control.AssetTypeList = assetMoniker;
          }
        }
        result = SetupInfoViewerPage(oServInsp);
      }//end of if

      // The tab pane is found by its decorated name. The first tab whose ID contains TPUSAGE,
      // compared in upper case, receives a fixed access ID.
      TabPane tpInspections = FindControl<TabPane>(GetDecoratedName("tpInspViewer"));

      if (tpInspections != null)
      {
        foreach (TabPage page in tpInspections.Pages)
        {
          if (page.ID != null && page.ID.ToUpper().IndexOf("TPUSAGE") > -1)
          {
            page.AccessID = 41655;
            break;
          }
        }
      }

      return result;
    }

    #region "Set Up Pages and Methods"

    /// <summary>
    ///  Loads inspection header, sets uom dropdowns selecteditem, loads detail pages and grids
    /// </summary>
    /// <param name="oServInsp"></param>
    /// <returns></returns>
    private Result SetupInfoViewerPage(IComponent oServInsp)
    {
      // Works in stages: an update-right check on the Update button, the info button, UOM
      // drop-downs and asset size, detail pages, the resource usage grid, index history, the
      // schedule and sample-unit grids, and finally the optional tabs. Several stages assign
      // result rather than add to it, so the returned value mostly reflects the later stages.
      Result result = Result.Success;

      string InspTypeAccessGroupPath = m_InspTypeAccessGroupPath;
      IAssetType assetType = (IAssetType)oServInsp.GetProperty("Asset.AssetType");
      if (!assetType.IsSystemType())
      {
        InspTypeAccessGroupPath = assetType.GetInspectionAccessPath();
        AssetControl control = (AssetControl)FindControl("ACAsset");
        if (control != null)
        {
          control.AssetTypeList = assetType.AssetType.ToString();
        }
      }

      //check if user have access to update current inspection
      string sInspTypeCode = oServInsp.GetProperty("InspectionType.InspectionType").ToString();
      // HaveAccRight takes the whole slash path as one string, whereas HasAccess elsewhere
      // receives the path split into an array.
      if (!base.CurrentUser.HaveAccRight(InspTypeAccessGroupPath + sInspTypeCode + @"/Update"))
      {
        result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", true));
      }

      result += SetInfoButton();

      XmlDocument ocDoc = null;
      // The config file is read on every call. Its //LENGTH UOM nodes supply the drop-down items
      // below.
      result = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref ocDoc);

      DropDownBox ddbLengthUOM = FindControl("ddbLengthUOM") as DropDownBox;
      DropDownBox ddbWidthUOM = FindControl("ddbWidthUOM") as DropDownBox;
      DropDownBox ddbSurveyDiameterUOM = FindControl("ddbSurveyedDiameterUOM") as DropDownBox;
      DropDownBox ddbSurveyedHeightUOM = FindControl("ddbSurveyedHeightUOM") as DropDownBox;
      DropDownBox ddbSurveyedDepthUOM = FindControl("ddbSurveyedDepthUOM") as DropDownBox;
      DropDownBox ddbAssetLengthUOM = FindControl("ddbAssetLengthUOM") as DropDownBox;
      DropDownBox ddbAssetDepthUOM = FindControl("ddbAssetDepthUOM") as DropDownBox;
      EditBox ebAssetLength = FindControl("ebAssetLength") as EditBox; 
      EditBox ebAssetDepth = FindControl("ebAssetDepth") as EditBox;
      
      // Items are added only when at least one of the first five drop-downs exists. The asset
      // length and depth lists are filled only in that case too.
      if (ddbLengthUOM != null || ddbWidthUOM != null || ddbSurveyDiameterUOM != null || ddbSurveyedDepthUOM != null || ddbSurveyedHeightUOM != null)
      {
        XmlNodeList xmlNodeList = ocDoc.SelectNodes("//LENGTH/UNITSOFMEASURE/UOM");

        foreach (XmlNode node in xmlNodeList)
        {
          string sValue = node.Attributes["value"].Value;
          // A node whose localized name comes back empty is skipped for every list. Each list
          // therefore holds the same localized units in config order.
          string sText = AssetUnitsOfMeasure.GetLocalizedUOMName("LENGTH", node.Attributes["name"].Value);

          if (sText != "")
          {
            if (ddbLengthUOM != null)
            {
              ddbLengthUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbWidthUOM != null)
            {
              ddbWidthUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbSurveyDiameterUOM != null)
            {
              ddbSurveyDiameterUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbSurveyedDepthUOM != null)
            {
              ddbSurveyedDepthUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbSurveyedHeightUOM != null)
            {
              ddbSurveyedHeightUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbAssetLengthUOM != null)
            {
              ddbAssetLengthUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
            if (ddbAssetDepthUOM != null)
            {
              ddbAssetDepthUOM.Items.Add(new DropDownItem(sText, sValue, ""));
            }
          }
        }
        if (ddbLengthUOM != null)
        {
          // Each list ends with a blank-text None entry that is also its default, so a list with
          // no matching stored value falls back to blank.
          ddbLengthUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbLengthUOM.DefaultValue = "None";
        }
        if (ddbWidthUOM != null)
        {
          ddbWidthUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbWidthUOM.DefaultValue = "None";
        }
        if (ddbSurveyDiameterUOM != null)
        {
          ddbSurveyDiameterUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbSurveyDiameterUOM.DefaultValue = "None";
        }
        if (ddbSurveyedHeightUOM != null)
        {
          ddbSurveyedHeightUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbSurveyedHeightUOM.DefaultValue = "None";
        }
        if (ddbSurveyedDepthUOM != null)
        {
          ddbSurveyedDepthUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbSurveyedDepthUOM.DefaultValue = "None";
        }
        if (ddbAssetLengthUOM != null)
        {
          ddbAssetLengthUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbAssetLengthUOM.DefaultValue = "None";
        }
        if (ddbAssetDepthUOM != null)
        {
          ddbAssetDepthUOM.Items.Add(new DropDownItem("", "None", ""));
          ddbAssetDepthUOM.DefaultValue = "None";
        }
        if (ddbLengthUOM != null)
        {
          // Selection uses the unit value stored on the inspection, matched against the value
          // attributes loaded above.
          ddbLengthUOM.SelectedValue = oServInsp.GetProperty("AssetLengthUOM").ToString();
        }
        if (ddbWidthUOM != null)
        {
          ddbWidthUOM.SelectedValue = oServInsp.GetProperty("AssetWidthUOM").ToString();
        }
        if (ddbSurveyDiameterUOM != null)
        {
          ddbSurveyDiameterUOM.SelectedValue = oServInsp.GetProperty("SurveyedDiameterUOM").ToString();
        }
        if (ddbSurveyedDepthUOM != null)
        {
          ddbSurveyedDepthUOM.SelectedValue = oServInsp.GetProperty("SurveyedDepthUOM").ToString();
        }
        if (ddbSurveyedHeightUOM != null)
        {
          ddbSurveyedHeightUOM.SelectedValue = oServInsp.GetProperty("SurveyedHeightUOM").ToString();
        }
        //Load Asset Length
        int assetkey = Converter.CastToInt(oServInsp.GetProperty("Asset.AssetKey"));
        // Fills the asset length or depth controls from the asset's type-specific record. This
        // happens only inside the drop-down branch.
        result = SetAssetLengthAndUOM(assetkey);
      }

      result = CheckForDetailPages(oServInsp);
      RefreshResourceUsageGrid();
      
      IComponentCollection oIndexes = (IComponentCollection)CompList.GetByID(m_CL_SERVINSPNDXHIST);
      DBOperativeCollection opCol = new DBOperativeCollection();
      // Splits the index-history moniker: the first seven characters are dropped, the text up to
      // the last dot becomes the family, and the rest becomes the property. Seven prefix
      // characters followed by Family.IndexHistory give mon Family and prop IndexHistory. The
      // three filters then keep history rows for this inspection in category service whose index
      // is flagged Y.
      int i = m_MON_INDXHIST.LastIndexOf('.');
      string mon = m_MON_INDXHIST.Substring(7, i - 7);
      string prop = m_MON_INDXHIST.Substring(i + 1);
      //prop=IndexHistory, mon = PubServInsp
      opCol.Add(new IDOperativeByCommonID(mon, prop + ".Inspection", ComparisonOperator.Equal, inspectionKey));
      opCol.Add(new IDOperativeByCommonID(mon, prop + ".InspectionCategory", ComparisonOperator.Equal, "service"));
      opCol.Add(new IDOperativeByCommonID(mon, prop + ".Index.ShowInspection", ComparisonOperator.Equal, 'Y'));
      result = oIndexes.Load(opCol);

      // Schedules load only if index history loaded. Sample units load only if everything before
      // them succeeded.
      if (result.IsSuccess)
      {
        result += LoadSchedulesGrids();
      }

      if(result.IsSuccess)
      {
        result += LoadSampleUnitGrid();
      }

      TabPane tpInspViewer = (TabPane)FindControl("tpInspViewer");
      
      if (tpInspViewer != null)
      {
        TabPage tp;
        string obsTitle;

        // ObservationSetting decides the tabs. SampleUnit adds a sample-unit tab and an
        // observations tab, and any other value except None adds only observations. Method names
        // the rule in this class that fills the tab, so renaming SwapRule_SampleUnits,
        // SwapRule_Observations, SwapRule_Safety or Rule_swpAssetInspectionLog breaks its tab.
        if ((InspectionObservation)oServInsp.GetProperty("ObservationSetting") == InspectionObservation.SampleUnit)
        {
          tp = new TabPage();
          obsTitle = "SampleUnits";
          base.LoadLocalString(ref obsTitle, obsTitle);
          tp.Title = obsTitle;
          tp.Icon = "AssetManagement\\Inspections\\15x13_SampleUnits.gif";
          tp.Method = "SwapRule_SampleUnits";
          tp.Moniker = GetType().ToString();
          tp.AppletId = VContext.InstanceId;
          tpInspViewer.Pages.Add(tp);
        }

        if ((InspectionObservation)oServInsp.GetProperty("ObservationSetting") != InspectionObservation.None)
        {
          tp = new TabPage();
          obsTitle = "Observations";
          base.LoadLocalString(ref obsTitle, obsTitle);
          tp.Title = obsTitle;
          tp.Icon = "AssetManagement\\Inspections\\15x13_Observation.gif";
          tp.Method = "SwapRule_Observations";
          tp.Moniker = GetType().ToString();
          tp.AppletId = VContext.InstanceId;
          tpInspViewer.Pages.Add(tp);
        }

        // load safety messages & show tab if we have any.
        int iAssetType = Converter.CastToInt(oServInsp.GetProperty("Asset.AssetType.AssetType"));
        int iInspType = Converter.CastToInt(oServInsp.GetProperty("InspectionType.InspectionTypeKey"));
        // Safety messages are loaded for this asset type and inspection type with source S. The
        // tab is added only when at least one message survives the expiry filters.
        result += LoadSafetyMessageCollection(iAssetType, iInspType, "S");

        InspectionSafetyMessageCollection SafetyColl = (InspectionSafetyMessageCollection)CompList.GetByID(m_INSPSAFETYMESSAGES);
        if (SafetyColl != null && SafetyColl.Count > 0)
        {
          tp = new TabPage();
          obsTitle = "SafetyMessages";
          base.LoadLocalString(ref obsTitle, obsTitle);
          tp.Title = obsTitle;
          tp.Icon = "AssetManagement\\Inspections\\15x13_Safety.gif";
          tp.Method = "SwapRule_Safety";
          tp.Moniker = GetType().ToString();
          tp.AppletId = VContext.InstanceId;
          tpInspViewer.Pages.Add(tp);
        }

        // The log tab is always added and carries a fixed ID.
        TabPage tpInspLogsTP = new TabPage();
        tpInspLogsTP.Icon = "AssetManagement/TabPanes/15x13_History.gif";
        string tabTitle = "InspectionLogsTabPaneTitle";
        tabTitle = LoadLocalString(tabTitle, typeof(AssetUpdateServiceInspApplet));
        tpInspLogsTP.Method = "Rule_swpAssetInspectionLog";
        tpInspLogsTP.Moniker = GetType().ToString();
        tpInspLogsTP.Title = tabTitle;
        tpInspLogsTP.AppletId = VContext.InstanceId;
        tpInspLogsTP.ID = "tpAssetInspectionLog";
        tpInspViewer.Pages.Add(tpInspLogsTP);
      }

      // The roadway history tab is added after the others, and AddRoadwayHistoryTab adds it only
      // for asset type code 100.
      result += AddRoadwayHistoryTab();
      SetGroupBoxTitle();

      return result;
    }

    /// <summary>
    /// Turns the detail records configured for the inspection type into page extensions and inserts
    /// them into the user control that hosts the tab pane. A detail contributes a page when it
    /// names a class and is in effect, meaning its effective date is unset or on or before today
    /// and its expire date is unset or on or after today. Its optional condition handler must also
    /// not return false.
    /// </summary>
    private Result CheckForDetailPages(IComponent servInsp)
    {
      Result ret = Result.Success;
      string moniker = Welririx.Core.Business.Moniker.GetFamilyName(m_MON_SERVINSPTYPEDETAIL);
      string compName = Welririx.Core.Business.Moniker.GetCompName(m_MON_SERVINSPTYPEDETAIL);
      IComponentCollection ServInspColl = (IComponentCollection)NewComponent(m_MON_SERVINSPTYPEDETAIL + "Collection", CurrentUser);
      // Key
      DBOperativeCollection KeyColl = new DBOperativeCollection();
      KeyColl.Add(new IDOperativeByCommonID(moniker, compName));
      // Order By
      DBOperativeCollection SortColl = new DBOperativeCollection();
      // DisplayOrder ascending fixes the order in which the extension pages appear.
      SortColl.Add(new IDOperativeByCommonID(moniker, compName + ".ServiceInspDetailKey.DisplayOrder", OrderByDirection.Ascending));
      // Where
      DBOperativeCollection whereColl = new DBOperativeCollection();
      whereColl.Add(new IDOperativeByCommonID(moniker, compName + ".InspTypeKey", Converter.CastToInt(servInsp.GetProperty("InspectionType.InspectionTypeKey"))));

      //retrieve objects that goes with this inspection type
      ret = ServInspColl.Load(KeyColl, whereColl, SortColl, false, true, Welririx.Core.Data.Mapping.MappingScope.All);

      if (ret.IsSuccess)
      {
        ArrayList ExtPages = new ArrayList();

        AgencyPageExtensionColl pageColl = new AgencyPageExtensionColl();
        AgencyPageExtension thePageExt = null;

        foreach (IComponent detail in ServInspColl)
        {
          //className is obtained from service inspection detail
          string className = ((object)detail.GetProperty("ServiceInspDetailKey.ClassName")).ToString();

          if (className.Trim() != "")
          {
            // Both dates are parsed from their string form. The null default date stands for no
            // limit on that side.
            DateTime effDate = DateTime.Parse(((object)detail.GetProperty("ServiceInspDetailKey.EffectiveDate")).ToString());
            DateTime expDate = DateTime.Parse(((object)detail.GetProperty("ServiceInspDetailKey.ExpireDate")).ToString());

            if ((effDate == NullDefault.DateTimeDefault || effDate <= ServerApplication.GetDateToday()) && (expDate == NullDefault.DateTimeDefault || expDate >= ServerApplication.GetDateToday()))
            {
              bool addPage = true;
              int handlerKey = 1;

              // If the handler key cannot be parsed, TryParse leaves 0. Any key of 1 or less skips
              // the condition and keeps addPage true. A key such as 7 invokes that event with the
              // service inspection.
              int.TryParse(detail.GetProperty("ServiceInspDetailKey.AddOnConditionFormula.HandlerKey").ToString(), out handlerKey);

              object isConditionMet = false;

              if (handlerKey > 1)
              {
                ret += ServerApplication.InvokeSpecificEvent(handlerKey, CurrentUser, out isConditionMet, servInsp);

                //it is expected that this handler will return true or false. If anything goes wrong, or a non bool is returned, a page is still added
                if (ret.IsSuccess)
                {
                  if (isConditionMet != null && isConditionMet.GetType() == typeof(bool))
                  {
                    addPage = (bool)isConditionMet;
                  }
                }
              }

              if (addPage)
              {
                ret = ServerApplication.GetPageExtension(className, ref thePageExt);

                //look up agency page extensions.
                if (ret.IsSuccess && thePageExt != null)
                {
                  //handling title language patterns in Service Inspection Detail(title)

                  string langPattern = detail.GetProperty<string>("ServiceInspDetailKey.Title");

                  if (!string.IsNullOrEmpty(langPattern))
                  {
                    // A non-empty Title on the detail record replaces the title that comes with
                    // the extension.
                    thePageExt.Title = langPattern;
                  }

                  thePageExt.ParentComponent = servInsp;

                  pageColl.Add(thePageExt);
                }
              }
            }
          }
        }

        // Extensions are inserted only when the tab pane's parent is a UserControl. After a
        // successful insert, every control in that user control is disabled. On the view page the
        // whole form is disabled as well.
        if (pageColl != null && ret.IsSuccess)
        {
          TabPane tpInspViewer = (TabPane)FindControl("tpInspViewer");
          if (tpInspViewer != null && tpInspViewer.Parent is UserControl)
          {
            UserControl pageInUse = (UserControl)tpInspViewer.Parent;
            ret = ServerControlUtils.AddPageExtensionCollection(pageColl, m_PAGE_UPDATESERVINSPNAME, pageInUse);
            //disable all controls when allowing users to view  available service inspection 
            if (ret.IsSuccess)
            {
              DisableAllControls(pageInUse);
            }
          }
        }
      }

      //disable all controls
      if (InViewPage)
      {
        DisableAllControls(Page.Form);
      }

      return ret;
    }

    #endregion

    /// <summary>
    /// Moves to another inspection in the info viewer. When val is an int it becomes the new key,
    /// and the cached asset inspection is reloaded for it. The service inspection taken from
    /// CompList after the base call is treated as the new record. The access checks of InitialLoad
    /// then repeat, except that the blank view falls back to SwapView when no container exists, and
    /// an Update button disabled for the previous record is re-enabled.
    /// </summary>
    public override Result InfoNextButtonClicked(object val, bool windowClosed)
    {
      Result result = Result.Success;
      
      result += base.InfoNextButtonClicked(val, windowClosed);
      
      if (val is int)
      {
        inspectionKey = Converter.CastToInt(val);
      }

      IAssetInspection AssetInsp = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);
      AssetInsp.InspectionNumber = inspectionKey;
      // This Load result is not added to result, so only the base call decides whether the rest
      // runs.
      AssetInsp.Load();

      IComponent ServInsp = CompList.GetByID(m_CL_SERVINSP);

      //serv insp loaded
      if (result.IsSuccess)
      {
        // Re-registers the asset of the newly shown inspection under m_ASSET.
        CompList.Add(ServInsp.GetProperty(m_ASSET), m_ASSET);
        string InspTypeAccessGroupPath = m_InspTypeAccessGroupPath;
        IAssetType assetType = (IAssetType)ServInsp.GetProperty("Asset.AssetType");
        if (!assetType.IsSystemType())
        {
          InspTypeAccessGroupPath = assetType.GetInspectionAccessPath();
        }

        //check if user have access to go view page, if not - display blank group box
        string strInspType = ServInsp.GetProperty("InspectionType.InspectionType").ToString();
        if (!base.CurrentUser.HaveAccRight(InspTypeAccessGroupPath + strInspType + @"/View"))
        {
          UserControlContainer serviceViewerContainer = (UserControlContainer)FindControl("uccServiceViewer");

          if (serviceViewerContainer != null)
          {
            serviceViewerContainer.RemoteSource = PagePath + @"/../AssetManagementApplet/Inspections/AssetUpdateServiceInspBlankGB.ascx";
            serviceViewerContainer.PreLoad(VContext);
          }
          else
          {
            result += SwapView("uccServiceViewer", PagePath + @"/../AssetManagementApplet/Inspections/AssetUpdateServiceInspBlankGB.ascx");
          }

          ViewDisabled = true;

          result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", true));
        }
        else
        {
          // ViewDisabled still holds the previous record's flag here, so the button is re-enabled
          // only if the earlier check had disabled it.
          if(ViewDisabled)
          {
            result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", false));
          }
          ViewDisabled = false;

          result += SwapView("uccServiceViewer", PageUrl);
        }
        result = CheckActionItemAccess(InspTypeAccessGroupPath + strInspType + @"/Add");
        // Rebuilds drop-downs, grids and tabs for the new record.
        result = SetupInfoViewerPage(ServInsp);
      }

      return result;
    }

    /// <summary>
    /// Mirrors InfoNextButtonClicked step for step for the previous record. A change to either
    /// handler needs the same change in the other.
    /// </summary>
    public override Result InfoPreviousButtonClicked(object val, bool windowClosed)
    {
      Result result = Result.Success;

      result += base.InfoPreviousButtonClicked(val, windowClosed);

      if (val is int)
      {
        inspectionKey = Converter.CastToInt(val);
      }

      IAssetInspection AssetInsp = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);
      AssetInsp.InspectionNumber = inspectionKey;
      AssetInsp.Load();

      IComponent ServInsp = CompList.GetByID(m_CL_SERVINSP);

      //serv insp loaded
      if (result.IsSuccess)
      {
        CompList.Add(ServInsp.GetProperty(m_ASSET), m_ASSET);
        string InspTypeAccessGroupPath = m_InspTypeAccessGroupPath;
        IAssetType assetType = (IAssetType)ServInsp.GetProperty("Asset.AssetType");
        //custom asset inspection: install path and asset type has different names
        if (!assetType.IsSystemType())
        {
          InspTypeAccessGroupPath = assetType.GetInspectionAccessPath();
        }

        //check if user have access to go view page, if not - display blank group box
        string strInspType = ServInsp.GetProperty("InspectionType.InspectionType").ToString();
        if (!base.CurrentUser.HaveAccRight(InspTypeAccessGroupPath + strInspType + @"/View"))
        {
          UserControlContainer serviceViewerContainer = (UserControlContainer)FindControl("uccServiceViewer");

          if (serviceViewerContainer != null)
          {
            serviceViewerContainer.RemoteSource = PagePath + @"/../AssetManagementApplet/Inspections/AssetUpdateServiceInspBlankGB.ascx";
            serviceViewerContainer.PreLoad(VContext);
          }
          else
          {
            result += SwapView("uccServiceViewer", PagePath + @"/../AssetManagementApplet/Inspections/AssetUpdateServiceInspBlankGB.ascx");
          }

          ViewDisabled = true;

          result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", true));
        }
        else
        {
          if (ViewDisabled)
          {
            result += Page.AddCommand(new CmdSetInternalButtonDisabled("UpdateButton", false));
          }
          ViewDisabled = false;

          result += SwapView("uccServiceViewer", PageUrl);
        }
        result = CheckActionItemAccess(InspTypeAccessGroupPath + strInspType + @"/Add");
        result = SetupInfoViewerPage(ServInsp);
      }

      return result;
    }

    #region "Rules"

    /// <summary>
    /// Shows or hides both duplicate commands of the action button together, based on the Add right
    /// on the given slash path. The path is split into segments as in the view check.
    /// </summary>
    private Result CheckActionItemAccess(string AddAccessPath)
    {
      Result result = Result.Success;

      //check access for duplication buttons
      bool bCanDupInspection = true;
      if (!base.CurrentUser.HasAccess(AddAccessPath.Split('/'))) 
      { 
        bCanDupInspection = false; 
      }

      result += Page.AddCommand(new CmdSetActionButtonCommandsVisibility("btnAction", true, "mcDuplicate", bCanDupInspection));
      result += Page.AddCommand(new CmdSetActionButtonCommandsVisibility("btnAction", true, "mcDupObservation", bCanDupInspection));

      return result;
    }

    /// <summary>
    /// The info button is enabled only when the inspection type has a standard operating procedure
    /// value that is not blank after trimming. ClickInfoButton is the rule that then opens the info
    /// applet.
    /// </summary>
    private Result SetInfoButton()
    {
      Result result = Result.Success;

      IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);
      if (oServInsp != null)
      {
        bool bDisable = true;
        string sURL = oServInsp.GetProperty("InspectionType.StandardOperatingProcedure").ToString();
        if (sURL != null && sURL.Trim() != "")
        {
          bDisable = false;
        }
        result = Page.AddCommand(new CmdSetInternalButtonDisabled("btnInformation", bDisable));
      }//end if
      return result;
    }

    /// <summary>
    /// Always prints the page named by m_PAGE_UPDATESERVINSPNAME, whatever page name is passed in.
    /// </summary>
    public override Result DefaultPrintRule(string sPageName)
    {
      return base.DefaultPrintRule(m_PAGE_UPDATESERVINSPNAME);
    }

    public Result UpdateInspInfo()
    {
      return UpdateInspInfo(true); // true means to validateChildApplets by default
    }

    /// <summary>
    /// Saves only when page controls validate and, unless skipped, child applets validate with a
    /// severity of exactly Success, so any other severity stops the save. The asset inspection is
    /// updated first, and the service inspection only if that succeeded. A completed, uncancelled
    /// record then advances its linked schedule, after which index history is reloaded and grid
    /// states are refreshed.
    /// </summary>
    public Result UpdateInspInfo(bool validateChildApplets)
    {
      Result result = Result.Success;
      DateTime dtToday = NullDefault.DateTimeDefault;

      if (base.ValidatePageControls())
      {
        IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);

        if (validateChildApplets)
        {
          result = base.ValidateChildApplets();
        }

        //there are no validation error from custom fields
        if (result.IsSuccess && (result.Severity == ResultSeverity.Success))
        {
          IAssetInspection AssetInsp = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);
          //update ast insp
          result += AssetInsp.Update();
         
          if (result.IsSuccess)
          {
            result += oServInsp.Update();
            //update schedule
            if (result.IsSuccess)
            {
              DateTime CompleteDate = (DateTime)oServInsp.GetProperty("CompletedDateTime");
              bool bCancelInspection = (bool)oServInsp.GetProperty("CancelInspection");
              // A null-default completion date means the inspection is not completed, so nothing
              // is rescheduled. An individual schedule key above 1 takes precedence over a group
              // schedule key.
              if (CompleteDate != NullDefault.DateTimeDefault && !bCancelInspection)
              {
                int iInspSchedule = Converter.CastToInt(oServInsp.GetProperty("InspectionSchedule.InspectionScheduleKey"));
                int iGroupInspSchedule = Converter.CastToInt(oServInsp.GetProperty("GroupInspectionSchedule.GroupInspectionScheduleKey"));

                if (iInspSchedule > 1)
                {
                  // PubInspSchedule
                  IInspectionSchedule inspSchedule = (IInspectionSchedule)NewComponent("Welririx.AssetManagement.InspectionSchedule", CurrentUser);
                  inspSchedule.InspectionScheduleKey = Converter.CastToInt(oServInsp.GetProperty("InspectionSchedule.InspectionScheduleKey"));
                  Result oSub = inspSchedule.LoadByKey();
                  // A schedule with a zero time interval is left untouched. Otherwise the
                  // completion date is recorded as the last completion, and the next date is
                  // recomputed only when the schedule reschedules by completion.
                  if (oSub.IsSuccess && !oSub.IsNoDataFound && inspSchedule.TimeInterval != 0)
                  {
                    result += oSub;

                    inspSchedule.LastCompletedDateTime = CompleteDate;

                    if (inspSchedule.RescheduleMethod == RescheduleBy.Completion)
                    {
                      // if cycleBound == true, then use updated ScheduledDateTime
                      bool bCycleBound = false;
                      DateTime dtCompleteCycleBound = NullDefault.DateTimeDefault;

                      // The next date is found by offsetting the completion date by the interval,
                      // adjusting it, and then testing cycle bounds. If the check sets
                      // bCycleBound, its date is stored; otherwise the offset date, not the
                      // adjusted one, is stored.
                      DateTime dtSchedOffset = inspSchedule.DetermineNextInspectionDateOffsetByInterval(inspSchedule, CurrentUser, CompleteDate);
                      DateTime dtSchedAdj = inspSchedule.DetermineNextAdjustedInspectionDate(inspSchedule, CurrentUser, dtSchedOffset);
                      DateTime dtSchedCyc = inspSchedule.CheckCycleBoundDates(dtSchedAdj, inspSchedule, ref bCycleBound);

                      if (bCycleBound)
                        dtCompleteCycleBound = dtSchedCyc;
                      else
                        dtCompleteCycleBound = dtSchedOffset;

                      inspSchedule.ScheduledDateTime = dtCompleteCycleBound;
                    }

                    result += inspSchedule.UpdateInspectionSchedule();
                  }
                }
                else if (iGroupInspSchedule > 1)
                {
                  // PubGroupInspSchedule
                  IGroupInspectionSchedule groupInspSchedule = (IGroupInspectionSchedule)NewComponent("Welririx.AssetManagement.GroupInspectionSchedule", CurrentUser);
                  groupInspSchedule.GroupInspectionScheduleKey = Converter.CastToInt(oServInsp.GetProperty("GroupInspectionSchedule.GroupInspectionScheduleKey"));
                  result = groupInspSchedule.LoadByKey();
                  // A group schedule is advanced only when it reschedules by completion, has a
                  // non-zero interval, and every other inspection in the group is completed.
                  if (result.IsSuccess && !result.IsNoDataFound && groupInspSchedule.RescheduleMethod == RescheduleBy.Completion && groupInspSchedule.TimeInterval != 0)
                  {
                    IComponentCollection groupInspColl = groupInspSchedule.GetGroupInspectionCollection();
                    if (groupInspColl != null)
                    {
                      result += groupInspColl.SetProperty("GroupInspectionSchedule", groupInspSchedule.GroupInspectionScheduleKey);
                      result += groupInspColl.Load();
                      if (result.IsSuccess)
                      {
                        bool bAllCompletedInSchedule = true;

                        // The base date is the latest completion in the group. If this inspection
                        // completes on day 5 and the others on days 3 and 8, the interval is
                        // applied from day 8. A single uncompleted sibling stops the loop and
                        // leaves the schedule unchanged.
                        DateTime dtNewSchedDate = CompleteDate;
                        if (groupInspColl.Count > 0)
                        {
                          foreach (IComponent comp in groupInspColl)
                          {
                            int iInspNum1 = (int)comp.GetProperty("InspectionNumber");
                            int iInspNum2 = (int)oServInsp.GetProperty("InspectionNumber");
                            // comp is not the inspection being updated
                            if (iInspNum1 != iInspNum2)
                            {
                              DateTime dtCompleteDate = (DateTime)comp.GetProperty("CompletedDateTime");
                              if (dtCompleteDate == NullDefault.DateTimeDefault)
                              {
                                bAllCompletedInSchedule = false;
                                break;
                              }
                              else
                              {
                                if (dtCompleteDate > dtNewSchedDate) dtNewSchedDate = dtCompleteDate;
                              }
                            }
                          }
                        }

                        if (bAllCompletedInSchedule)
                        {
                          bool bCycleBound = false;
                          DateTime dtSchedDate = NullDefault.DateTimeDefault;

                          DateTime dtSchedOffset = groupInspSchedule.DetermineNextInspectionDateOffsetByInterval(groupInspSchedule, CurrentUser, dtNewSchedDate);
                          DateTime dtSchedAdj = groupInspSchedule.DetermineNextAdjustedInspectionDate(groupInspSchedule, CurrentUser, dtSchedOffset);
                          DateTime dtSchedCyc = groupInspSchedule.CheckCycleBoundDates(dtSchedAdj, groupInspSchedule, ref bCycleBound);

                          if (bCycleBound)
                            dtSchedDate = dtSchedCyc;
                          else
                            dtSchedDate = dtSchedOffset;

                          groupInspSchedule.ScheduledDateTime = dtSchedDate;
                          result += groupInspSchedule.UpdateGroupInspSchedule();
                        }//end if (bAllCompletedInSchedule)
                      }
                    }//end if (groupInspColl != null)
                  }
                }//end else if
              }//end if (CompleteDate != NullDefault.DateTimeDefault && !bCancelInspection)
            }
            // After a successful save the page is told the update succeeded. Index history is then
            // reloaded with the same three filters SetupInfoViewerPage uses, so the grid reflects
            // the saved record.
            if (result.IsSuccess) 
            {
              result = Page.AddCommand(new CmdUpdateRecordSuccess());

              IComponentCollection indexColl = (IComponentCollection)CompList.GetByID(m_CL_SERVINSPNDXHIST);
              indexColl.SetProperty("Inspection", inspectionKey);
              indexColl.SetProperty("InspectionCategory", "service");

              DBOperativeCollection opCol = new DBOperativeCollection();
              int i = m_MON_INDXHIST.LastIndexOf('.');
              string mon = m_MON_INDXHIST.Substring(7, i - 7);
              string prop = m_MON_INDXHIST.Substring(i + 1);
              //prop=IndexHistory, mon = PubServInsp
              opCol.Add(new IDOperativeByCommonID(mon, prop + ".Inspection", ComparisonOperator.Equal, inspectionKey));
              opCol.Add(new IDOperativeByCommonID(mon, prop + ".InspectionCategory", ComparisonOperator.Equal, "service"));
              opCol.Add(new IDOperativeByCommonID(mon, prop + ".Index.ShowInspection", ComparisonOperator.Equal, 'Y'));
              result = indexColl.Load(opCol);

              base.UpdateGridStates();
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Opens the info child applet for the inspection type with source Service. A type key of 1 or
    /// below opens nothing.
    /// </summary>
    public Result ClickInfoButton()
    {
      Result result = Result.Success;
      IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);

      int InspType = Converter.CastToInt(oServInsp.GetProperty("InspectionType.InspectionTypeKey"));
      if (InspType > 1)
      {
        result = CallChildApplet(m_APP_INFOBUTTON, null, InspType, "Service");
      }

      return result;
    }

    /// <summary>
    /// Opens the cost-entry child applet only when both the asset key and the inspection type key
    /// are above 1. It passes source S, the asset's type number, the inspection number, the asset
    /// key and the type key. ReturnFromResourceUsage rebuilds the grid when the applet closes.
    /// </summary>
    public Result AddResourceUsage()
    {
      Result result = Result.Success;

      IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);
      int inspTypeKey = Converter.CastToInt(oServInsp.GetProperty("InspectionType.InspectionTypeKey"));
      int servInspKey = Converter.CastToInt(oServInsp.GetProperty("InspectionNumber"));
      int assetKey = Converter.CastToInt(oServInsp.GetProperty("Asset.AssetKey"));

      if (assetKey > 1)
      {
        IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset", CurrentUser);
        asset.AssetKey = assetKey;
        asset.LoadByKey();

        //open resource usage
        if (inspTypeKey > 1)
        {
          result = CallChildApplet("Welririx.AssetManagement.INSPCostsAddApplet", new EventDelegate(ReturnFromResourceUsage), "S", asset.AssetType.AssetType, servInspKey, asset.AssetKey, inspTypeKey);
        }
      }

      return result;
    }

    /// <summary>
    /// Close handler for the cost applet. It ignores the returned values and rebuilds the summary
    /// grid.
    /// </summary>
    public Result ReturnFromResourceUsage(params object[] p_Parameters)
    {
      Result result = Result.Success;

      //refresh grid
      result += RefreshResourceUsageGrid();

      return result;
    }

    /// <summary>
    /// Works in two passes. First, the grid's Add button is allowed when the user holds the access
    /// ID of any item in the asset inspection section of the ResourceUsage config; a missing
    /// section leaves it off, and a missing config leaves CanAdd unchanged. Second, the table from
    /// SummarizeInspectionCosts goes to the Grid control when present, otherwise to its GridState
    /// after the old rows are cleared.
    /// </summary>
    public Result RefreshResourceUsageGrid()
    {
      Result lResult = Result.Success;
      Grid grid = FindControl<Grid>("gResourceUsage");

      if (grid != null)
      {
        bool canAdd = false;
        ResourceUsage.ResourceUsageConfig resourceUsageConfig = (ResourceUsage.ResourceUsageConfig)ServerApplication.ConfigContext.GetConfig("ResourceUsage");

        if (resourceUsageConfig != null)
        {
          ResourceUsage.SectionConfigElement sectionConfigAssetInspection = resourceUsageConfig.Config.GetSectionAssetInspection();

          if (sectionConfigAssetInspection != null)
          {
            foreach (ResourceUsage.ItemConfigElement item in sectionConfigAssetInspection.Menu.Items)
            {
              int accessId = item.AccessId;
              if (CurrentUser.HasAccess(accessId))
              {
                canAdd = true;
                break;
              }
            }
          }

          grid.CanAdd = canAdd;
        }
      }

      GridState gsResourceUsage = (GridState)GetControlValueContaining("gResourceUsage");
      Grid gResourceUsage = FindControl("gResourceUsage") as Grid;
      DataTable dt = null;
      
      if (gResourceUsage != null || gsResourceUsage != null)
      {
        lResult += SummarizeInspectionCosts(out dt);

        if (gResourceUsage != null)
        {
          gResourceUsage.AddData(dt, false);
        }
        else if (gsResourceUsage != null)
        {
          gsResourceUsage.ClearData();
          gsResourceUsage.AddData(dt, false);
        }
      }

      return lResult;
    }

    /// <summary>
    /// Finds the unit code for a service-contract cost. Rates are filtered by contract, line item
    /// and the contractor's identity key, which is looked up from the contractor ID. When several
    /// rates match, the last one enumerated wins; when none match, sUOM stays empty.
    /// </summary>
    private Result GetContractServiceRateUOM(int intServCntrKey, int intServCntrLineItemKey, string sCntrId, out string sUOM)
    {
      Result lResult = Result.Success;
      sUOM = string.Empty;

      // retrieve Unit Of Measure for Service Contract usage
      IServiceContractRateCollection oServCntrRates = (IServiceContractRateCollection)NewComponent("Welririx.Contract.ServiceContractRateCollection");
      oServCntrRates.Contract = intServCntrKey;
      oServCntrRates.ContractLineItem = intServCntrLineItemKey;

      IContactIdentity oContact = (IContactIdentity)NewComponent("Welririx.Resources.ContactIdentity");
      oContact.ContractorId = sCntrId;
      oContact.LoadByContractorId();

      oServCntrRates.ContractorContact = oContact.IdentityKey;
      lResult = oServCntrRates.Load();

      if (lResult.IsSuccess && !lResult.IsNoDataFound)
      {
        foreach (IServiceContractRate oServCntrRate in oServCntrRates)
        {
          sUOM = ((IComponentCode)oServCntrRate.UnitOfMeasure).Code;
        }
      }

      return lResult;
    }

    /// <summary>
    /// Builds one flat table of every resource-usage cost for this inspection with source S and the
    /// asset's type. It reads seven cost collections in turn: contractor, extra item, labor, tool,
    /// vehicle, plant and fleet equipment. Each ordinal is a one-letter type prefix plus the cost
    /// key, such as C42, which the delete rules split back apart. Cost is usage times rate, so 2.5
    /// hours at a rate of 40 gives 100.
    /// </summary>
    public Result SummarizeInspectionCosts(out DataTable ds)
    {
      Result lResult = Result.Success;
      ds = new DataTable("ds");
      DataRow dr;

      DBOperativeCollection DBColl = new DBOperativeCollection();

      IComponent oServInsp = CompList.GetByID(m_CL_SERVINSP);
      int intAssetKey = Converter.CastToInt(oServInsp.GetProperty("Asset.AssetKey"));
      IAsset oAsset = (IAsset)NewComponent("Welririx.AssetManagement.Asset", CurrentUser);
      oAsset.AssetKey = intAssetKey;
      oAsset.LoadByKey();

      int intInspKey = Converter.CastToInt(oServInsp.GetProperty("InspectionNumber"));
      // The asset is loaded here for its type number. Every cost query filters on that number
      // together with the source and the inspection key.
      int intAssetType = oAsset.AssetType.AssetType;
      string sSource = "S";

      // construct results
      ds.Columns.Add("gcSummaryOrdinal", Type.GetType("System.String"));
      ds.Columns.Add("gcSummaryCostKey", Type.GetType("System.Int32"));
      ds.Columns.Add("gcSummaryInspKey", Type.GetType("System.Int32"));
      ds.Columns.Add("gcSummaryChargeFrom", typeof(DateTime));
      ds.Columns.Add("gcSummaryChargeEnd", typeof(DateTime));
      ds.Columns.Add("gcSummaryUsageType", Type.GetType("System.String"));
      ds.Columns.Add("gcSummaryItemType", Type.GetType("System.String"));
      ds.Columns.Add("gcSummaryItem", Type.GetType("System.String"));
      ds.Columns.Add("gcSummaryDescription", Type.GetType("System.String"));
      // Usage, units and cost are added without a type, which makes them string columns, so
      // numbers are stored in them as text.
      ds.Columns.Add("gcSummaryUsage");
      ds.Columns.Add("gcSummaryUnits");
      ds.Columns.Add("gcSummaryCost");
      ds.Columns.Add("gcSummaryDestBudgetNum", Type.GetType("System.String"));
      ds.Columns.Add("gcSummarySourceBudgetNum", Type.GetType("System.String"));
      ds.Columns.Add("gcSummaryComments", Type.GetType("System.String"));

      // Contractor
      IAssetInspectionContractorCostCollection contractorCosts = (IAssetInspectionContractorCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCostCollection", CurrentUser);
      // DBColl is cleared before each of the seven queries and refilled with the same three
      // filters on that cost type's properties.
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += contractorCosts.Load(DBColl);
      foreach (IAssetInspectionContractorCost Cost in contractorCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "C" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        // A cost tied to a contract key above 1 shows as Service Contract, with units from the
        // matching rate and the line item's description. A plain contractor cost is counted in
        // Hours.
        if (Cost.Contract != null && Cost.Contract.ContractKey > 1)
        {
          dr["gcSummaryUsageType"] = "Service Contract";
          // Get UOM
          string sUOM = string.Empty;
          GetContractServiceRateUOM(Cost.Contract.ContractKey, Cost.ContractLineItem.ContractLineItemKey, Cost.ContractorContact.ContractorId, out sUOM);
          dr["gcSummaryUnits"] = sUOM;
          dr["gcSummaryDescription"] = Cost.ContractLineItem.Description;
        }
        else
        {
          dr["gcSummaryUsageType"] = "Contractor";
          dr["gcSummaryUnits"] = "Hours";
        }
        dr["gcSummaryItemType"] = "";
        dr["gcSummaryItem"] = Cost.ContractorContact.ContractorId;
        // When no description was set, or the line item's description is blank, the contractor's
        // display name fills the column.
        if (string.IsNullOrWhiteSpace(dr["gcSummaryDescription"] as string)) dr["gcSummaryDescription"] = Cost.ContractorContact.GetPrettyName();
        dr["gcSummaryUsage"] = Cost.Usage;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.Usage) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Extra Item
      IAssetInspectionExtraItemCostCollection extraItemCosts = (IAssetInspectionExtraItemCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionExtraItemCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionExtraItemCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionExtraItemCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionExtraItemCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += extraItemCosts.Load(DBColl);
      foreach (IAssetInspectionExtraItemCost Cost in extraItemCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "X" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Extra Item";
        dr["gcSummaryItemType"] = "";
        dr["gcSummaryItem"] = Cost.ExtraItem.Code;
        dr["gcSummaryDescription"] = Cost.ExtraItem.Description;
        dr["gcSummaryUsage"] = Cost.QuantityUsed;
        dr["gcSummaryUnits"] = Cost.ExtraItem.UsageUnit.Code;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.QuantityUsed) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Labor
      IAssetInspectionLaborCostCollection LaborCosts = (IAssetInspectionLaborCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionLaborCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionLaborCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionLaborCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += LaborCosts.Load(DBColl);
      foreach (IAssetInspectionLaborCost Cost in LaborCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "L" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Labor";
        dr["gcSummaryItemType"] = "";
        // The item text depends on which values are filled. Job class and employee together give
        // the JC(EMP) form, for example FORE(E12). Job class alone gives its code. Otherwise the
        // employee ID is used, even if it is blank.
        if (!Cost.Employee.EmployeeID.Trim().Equals("") && !Cost.JobClassification.Code.Trim().Equals(""))
        {
          dr["gcSummaryItem"] = Cost.JobClassification.Code + "(" + Cost.Employee.EmployeeID + ")";
        }
        else if (!Cost.JobClassification.Code.Trim().Equals(""))
        {
          dr["gcSummaryItem"] = Cost.JobClassification.Code;
        }
        else
        {
          dr["gcSummaryItem"] = Cost.Employee.EmployeeID;
        }
        dr["gcSummaryDescription"] = Cost.PayType.Description;
        dr["gcSummaryUsage"] = Cost.HoursWorked;
        dr["gcSummaryUnits"] = "Hours";
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.HoursWorked) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Tool
      IAssetInspectionToolCostCollection ToolCosts = (IAssetInspectionToolCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionToolCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionToolCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionToolCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionToolCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += ToolCosts.Load(DBColl);
      foreach (IAssetInspectionToolCost Cost in ToolCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "T" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Tool";
        dr["gcSummaryItemType"] = "";
        dr["gcSummaryItem"] = Cost.Tool.Code;
        dr["gcSummaryDescription"] = Cost.Tool.Description;
        dr["gcSummaryUsage"] = Cost.QuantityUsed;
        dr["gcSummaryUnits"] = Cost.Tool.UsageUnit.Code;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.QuantityUsed) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Vehicle
      IAssetInspectionVehicleCostCollection VehicleCosts = (IAssetInspectionVehicleCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionVehicleCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionVehicleCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionVehicleCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += VehicleCosts.Load(DBColl);
      foreach (IAssetInspectionVehicleCost Cost in VehicleCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "V" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Vehicle";
        dr["gcSummaryItemType"] = Cost.VehicleType.Code;
        dr["gcSummaryItem"] = Cost.Vehicle.ID;
        // The description joins the type description and the unit description with a space, and
        // the plant and fleet rows below do the same.
        dr["gcSummaryDescription"] = Cost.VehicleType.Description + " " + Cost.Vehicle.UnitDesc;
        dr["gcSummaryUsage"] = Cost.QuantityUsed;
        dr["gcSummaryUnits"] = Cost.VehicleType.UnitOfWork.Code;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.QuantityUsed) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Plant Equipment
      IAssetInspectionPlantEquipmentCostCollection PlantCosts = (IAssetInspectionPlantEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionPlantEquipmentCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionPlantEquipmentCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionPlantEquipmentCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += PlantCosts.Load(DBColl);
      foreach (IAssetInspectionPlantEquipmentCost Cost in PlantCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "P" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Plant Equipment";
        dr["gcSummaryItemType"] = Cost.EquipmentType.Code;
        dr["gcSummaryItem"] = Cost.EquipmentUnit.ID;
        dr["gcSummaryDescription"] = Cost.EquipmentType.Description + " " + Cost.EquipmentUnit.UnitDesc;
        dr["gcSummaryUsage"] = Cost.QuantityUsed;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.QuantityUsed) * Cost.Rate;
        dr["gcSummaryUnits"] = Cost.EquipmentType.UnitOfWork.Code;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      // Fleet Equipment
      IAssetInspectionFleetEquipmentCostCollection FleetCosts = (IAssetInspectionFleetEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCostCollection", CurrentUser);
      DBColl.Clear();
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionFleetEquipmentCost.Source", ComparisonOperator.Equal, sSource));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionFleetEquipmentCost.AssetType.AssetType", ComparisonOperator.Equal, intAssetType));
      DBColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionFleetEquipmentCost.InspectionKey", ComparisonOperator.Equal, intInspKey));
      lResult += FleetCosts.Load(DBColl);
      foreach (IAssetInspectionFleetEquipmentCost Cost in FleetCosts)
      {
        dr = ds.NewRow();
        dr["gcSummaryOrdinal"] = "F" + Cost.CostKey;
        dr["gcSummaryCostKey"] = Cost.CostKey;
        dr["gcSummaryInspKey"] = intInspKey;
        dr["gcSummaryChargeFrom"] = Cost.ChargeDateTime;
        dr["gcSummaryChargeEnd"] = Cost.ChargeDateTimeEnd;
        dr["gcSummaryUsageType"] = "Fleet Equipment";
        dr["gcSummaryItemType"] = Cost.EquipmentType.Code;
        dr["gcSummaryItem"] = Cost.EquipmentUnit.ID;
        dr["gcSummaryDescription"] = Cost.EquipmentType.Description + " " + Cost.EquipmentUnit.UnitDesc;
        dr["gcSummaryUsage"] = Cost.QuantityUsed;
        dr["gcSummaryUnits"] = Cost.EquipmentType.UnitOfWork.Code;
        dr["gcSummaryCost"] = Convert.ToDecimal(Cost.QuantityUsed) * Cost.Rate;
        dr["gcSummaryDestBudgetNum"] = Cost.DestinationBudgetKey.Code;
        dr["gcSummarySourceBudgetNum"] = Cost.SourceBudgetKey.Code;
        dr["gcSummaryComments"] = Cost.Comments;
        ds.Rows.Add(dr);
      }

      return lResult;
    }

    #endregion

    #region "General Info Tab"

    /// <summary>
    /// Loads messages that match both the asset type and the inspection type and are still current.
    /// The message's expire date and its code's expire date must each be today or later, or unset.
    /// Each date pair is nested as an OR group joined to the key filters with AND. Nothing loads if
    /// the collection is missing from CompList.
    /// </summary>
    public Result LoadSafetyMessageCollection(int AssetType, int InspectionType, string InspectionSrc)
    {
      Result result = Result.Success;
      string strMoniker = @"AssetManagement";
      string strProp;

      InspectionSafetyMessageCollection msgCol = (InspectionSafetyMessageCollection)CompList.GetByID(m_INSPSAFETYMESSAGES);
      if (msgCol != null)
      {
        DBOperativeCollection key = new DBOperativeCollection();
        DBOperativeCollection date1 = new DBOperativeCollection();
        DBOperativeCollection date2 = new DBOperativeCollection();

        DateTime today = ServerApplication.GetDateToday();

        strProp = @"InspectionSafetyMessage.AssetType.AssetType";//Iassettype
        key.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.Equal, AssetType));
        strProp = @"InspectionSafetyMessage.InspectionType";
        key.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.Equal, InspectionType));

        //Expire Date 
        date1.Clear();
        strProp = @"InspectionSafetyMessage.ExpireDate";
        date1.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.GreatThanEqual, today));
        strProp = @"InspectionSafetyMessage.ExpireDate";
        date1.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.IsNull, null));
        key.Add(new IDOpNestCollection(date1, Concatinator.Or, Concatinator.And));

        //Code ExpireDate
        date2.Clear();
        strProp = @"InspectionSafetyMessage.Code.ExpireDate";
        date2.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.GreatThanEqual, today));
        strProp = @"InspectionSafetyMessage.Code.ExpireDate";
        date2.Add(new IDOperativeByCommonID(strMoniker, strProp, ComparisonOperator.IsNull, null));
        key.Add(new IDOpNestCollection(date2, Concatinator.Or, Concatinator.And));

        result += msgCol.Load(key);
      }
      return result;
    }

    /// <summary>
    /// Loads employee, fleet equipment, plant equipment and vehicle schedules for this inspection
    /// and asset type, in that order. Once one load fails, the later ones are skipped. The rules
    /// that call this follow it with UpdateGridStates.
    /// </summary>
    private Result LoadSchedulesGrids()
    {
      Result result = Result.Success;
      
      IComponent servInsp = CompList.GetByID(m_CL_SERVINSP);
      if (servInsp != null)
      {
        int inspKey = Converter.CastToInt(servInsp.GetProperty("InspectionNumber"));
        int assetTypeKey = Converter.CastToInt(servInsp.GetProperty("Asset.AssetType.AssetType"));
        IEmployeeScheduleCollection empScheds = (IEmployeeScheduleCollection)CompList.GetByID(m_EmpSchedule);

        if (empScheds != null)
        {
          empScheds.Inspection = inspKey;
          empScheds.AssetType = assetTypeKey;
          result += empScheds.Load();
        }

        if (result.IsSuccess)
        {
          IFleetEquipmentScheduleCollection feqScheds = (IFleetEquipmentScheduleCollection)CompList.GetByID(m_FeqSchedule);
          if (feqScheds != null)
          {
            feqScheds.Inspection = inspKey;
            feqScheds.AssetType = assetTypeKey;
            result += feqScheds.Load();
          }
        }

        if (result.IsSuccess)
        {
          IPlantEquipmentScheduleCollection peqScheds = (IPlantEquipmentScheduleCollection)CompList.GetByID(m_PeqSchedule);
          if (peqScheds != null)
          {
            peqScheds.Inspection = inspKey;
            peqScheds.AssetType = assetTypeKey;
            result += peqScheds.Load();
          }
        }

        if (result.IsSuccess)
        {
          IVehicleScheduleCollection vehScheds = (IVehicleScheduleCollection)CompList.GetByID(m_VehSchedule);
          if (vehScheds != null)
          {
            vehScheds.Inspection = inspKey;
            vehScheds.AssetType = assetTypeKey;
            result += vehScheds.Load();
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Opens the scheduling applet for the inspection, passing s as the last argument. The asset is
    /// reloaded first so its type number is current. On close, OnScheduledResourcesClosed reloads
    /// only the schedule grids.
    /// </summary>
    public Result OnAddSchedules()
    {
      Result result = Result.Success;

      IComponent servInsp = CompList.GetByID(m_CL_SERVINSP);
      if (servInsp != null)
      {
        int inspKey = Converter.CastToInt(servInsp.GetProperty("InspectionNumber"));
        IAsset asset = (IAsset)servInsp.GetProperty(m_ASSET);
        asset.LoadByKey();
        int assetType = asset.AssetType.AssetType;

        CallChildApplet("Welririx.ResourcesManager.Scheduling.ScheduleInspectionApplet", new EventDelegate(OnScheduledResourcesClosed), inspKey, assetType, "s");
      }

      return result;
    }

    public Result OnScheduledResourcesClosed(params object[] keys)
    {
      Result result = Result.Success;

      result += LoadSchedulesGrids();
      base.UpdateGridStates();

      return result;
    }

    /// <summary>
    /// Opens the same applet as OnAddSchedules, but its close handler also writes the chosen date
    /// and crew back to the inspection.
    /// </summary>
    public Result OnAddAssignSchedules()
    {
      Result result = Result.Success;

      IComponent servInsp = CompList.GetByID(m_CL_SERVINSP);
      if (servInsp != null)
      {
        int inspKey = Converter.CastToInt(servInsp.GetProperty("InspectionNumber"));
        IAsset asset = (IAsset)servInsp.GetProperty(m_ASSET);
        asset.LoadByKey();
        int assetType = asset.AssetType.AssetType;

        CallChildApplet("Welririx.ResourcesManager.Scheduling.ScheduleInspectionApplet", new EventDelegate(OnScheduledAssignClosed), inspKey, assetType, "s");
      }

      return result;
    }

    /// <summary>
    /// Expects at least three returned values, with a DateTime first and a crew string second. Only
    /// when both are usable are the form fields set, and the inspection's scheduled date and
    /// assigned employee saved in their own transaction, which is rolled back if Update fails.
    /// Schedule grids are reloaded in every case, even when nothing usable comes back.
    /// </summary>
    public Result OnScheduledAssignClosed(params object[] keys)
    {
      Result result = Result.Success;

      if (keys != null && keys.Length > 2)
      {
        DateTime scheddate = NullDefault.DateTimeDefault;
        string crew = "";
        if (keys[0] is DateTime)
        {
          scheddate = (DateTime)keys[0];
        }
        if (keys[1] is string)
        {
          crew = keys[1].ToString();
        }

        if (scheddate != NullDefault.DateTimeDefault && crew.Length > 0)
        {
          result += this.SetControlValueContaining("scheduledDateEditBox", scheddate);
          result += this.SetControlValueContaining("crewLeaderEditBox", crew);
          IComponent servInsp = CompList.GetByID(m_CL_SERVINSP);
          if (servInsp != null)
          {
						result += servInsp.SetProperty("ScheduledDateTime", scheddate);
						result += servInsp.SetProperty("AssignedTo.EmployeeID", crew);

            if (result.IsSuccess)
            {
              result += servInsp.BeginTransaction("UpdateInspection");
              if (result.IsSuccess)
              {
                result += servInsp.Update();
                if (result.IsSuccess)
                {
                  result += servInsp.CommitTransaction("UpdateInspection");
                }
                else
                {
                  result += servInsp.RollBackTransaction("UpdateInspection");
                }
              }
            }
          }
        }
      }

      result += LoadSchedulesGrids();
      base.UpdateGridStates();

      return result;
    }

    /// <summary>
    /// Opens the plan viewer only when the inspection's plan key is above 1.
    /// </summary>
    public Result OpenPlan()
    {
      Result result = Result.Success;

      IComponent oComp = CompList.GetByID(m_CL_SERVINSP);
      if (oComp != null)
      {
        int intKey = Converter.CastToInt(oComp.GetProperty("PlanKey.PlanKey"));
        if (intKey > 1)
          result += CallChildApplet("Welririx.WorkManagement.ResourcePlanViewerApplet", null, intKey);
      }

      return result;
    }

    #endregion

    #region "Observations Tab"

    /// <summary>
    /// Fills the observations tab, where keys[0] is the tab ID. Asset type code 100 gets its own
    /// control, sample-unit inspections get the sample-unit observation control, and every other
    /// inspection gets the standard one. Nothing is filled when the service inspection is not in
    /// CompList.
    /// </summary>
    public Result SwapRule_Observations(params object[] keys)
    {
      Result res = Result.Success;
      IComponent serInsp = CompList.GetByID(m_CL_SERVINSP);
      if (serInsp != null)
      {
        if(Converter.CastToInt(serInsp.GetProperty("Asset.AssetType.AssetType")) == 100)
          res = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_ObservationNoComp.ascx");
        else if((InspectionObservation)serInsp.GetProperty("ObservationSetting") == InspectionObservation.SampleUnit)
          res = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_ObservationSampleUnit.ascx");
        else
          res = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_Observation.ascx");
      }
      return res;
    }

    /// <summary>
    /// May be overriden by inherited class to create applet with specific type.
    /// </summary>
    /// <returns>result of applet opening</returns>
    public virtual Result NewItemOnGrid()
    {
      Result res = Result.Success;

      // The child applet receives only the inspection key. When it closes, AddInspObsOnGrid
      // reloads the service inspection and refreshes the grids.
      EventDelegate del = new EventDelegate(AddInspObsOnGrid);
      //InspObservation will have access to ServInsp, so we pass inspectionid
      res = base.CallChildApplet(m_APP_CREATEOBS, del, inspectionKey);
      return res;
    }

    /// <summary>
    /// Reloading the whole service inspection brings the child applet's saved changes into this
    /// applet. The grids are refreshed only if the reload succeeded.
    /// </summary>
    public Result AddInspObsOnGrid(params object[] obj)
    {
      Result res = Result.Success;
      IComponent oInsp = CompList.GetByID(m_CL_SERVINSP);
      if (oInsp != null)
      {
        res = oInsp.LoadByKey();
        if (res.IsSuccess)
          base.UpdateGridStates();
      }
      return res;
    }

    /// <summary>
    ///  May be overriden by inherited class to open applet with specific type.
    /// </summary>
    public virtual Result UpdateItemOnGrid(object key)
    {
      Result res = Result.Success;

      // The cast requires key to be a boxed int.
      int inspObsKey = (int)key;
      //inspObsKey, "Update" -> applet is opened to update Inspection Supporting data
      EventDelegate del = new EventDelegate(UpdateInspObsOnGrid);
      res = base.CallChildApplet(m_APP_CREATEOBS, del, inspObsKey, "Update");
      return res;
    }

    /// <summary>
    /// Uses the same reload-then-refresh as AddInspObsOnGrid, here after an observation edit.
    /// </summary>
    public Result UpdateInspObsOnGrid(params object[] obj)
    {
      Result res = Result.Success;
      IComponent oInsp = CompList.GetByID(m_CL_SERVINSP);
      if (oInsp != null)
      {
        res = oInsp.LoadByKey();
        if (res.IsSuccess)
          base.UpdateGridStates();
      }
      return res;
    }

    /// <summary>
    /// retrieves the grid and checks number of observations registered.
    /// if there are no observations, the surveyed lengths can be edited.
    /// </summary>
    public Result AfterDeleteItemOnGrid()
    {
      Result lResult = Result.Success;
      // A grid state that is missing or still holds rows leaves the surveyed length control
      // unchanged.
      GridState gridState = (GridState)GetControlValueContaining("GridObservations");
      if (gridState != null)
      {
        int count = (int)gridState.TotalRecordCount;

        if (count == 0)
        {
          lResult += this.EnableSurveyedLength(true);
        }
      }
      return lResult;
    }

    /// <summary>
    /// Enabling sets DisabledCanEdit to True on the length box. Disabling sets it to False and also
    /// turns the control's enabled attribute off.
    /// </summary>
    private Result EnableSurveyedLength(bool bEnable)
    {
      Result lResult = Result.Success;
      if (bEnable)
      {
        lResult += base.Page.AddCommand(new CmdSetControlAttribute("assetLengthEditBox", "DisabledCanEdit", "True"));
      }
      else
      {
        lResult += base.Page.AddCommand(new CmdSetControlAttribute("assetLengthEditBox", "DisabledCanEdit", "False"));
        lResult += SetControlAttribute("assetLengthEditBox", "Enabled", "enabled", "False");
      }
      return lResult;
    }

    #endregion

    #region "Sample Unit Tab"
    /// <summary>
    /// Loads the sample-unit control into the tab, then fills its grid from the inspection's sample
    /// units.
    /// </summary>
    public Result SwapRule_SampleUnits(params object[] keys)
    {
      Result lResult = Result.Success;

      lResult = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_SampleUnits.ascx");

      lResult += LoadSampleUnitGrid();

      return lResult;
    }

    /// <summary>
    /// Rebuilds the grid from the inspection's SampleUnits collection. The first unit's Units sets
    /// the divisor for every row: stored feet are divided by its FootMultiplier, so with a
    /// multiplier of 3 a LengthFeet of 30 shows as 10. Later rows reuse that divisor even when
    /// their own Units differ, though the units column shows each row's own value. A non-positive
    /// multiplier shows zeros. GridState is preferred over the Grid control.
    /// </summary>
    public Result LoadSampleUnitGrid()
    {
      Result lResult = Result.Success;
      Grid gdSampleUnit = (Grid)FindControl("gdSampleUnit");
      GridState gs = (GridState)GetControlValueContaining("gdSampleUnit");

      if (gdSampleUnit != null || gs != null)
      {
        DataTable data = new DataTable();

        data.Columns.Add("gcKey", typeof(int));
        data.Columns.Add("gcCode", typeof(string));
        data.Columns.Add("gcDescription", typeof(string));
        data.Columns.Add("gcLength", typeof(double));
        data.Columns.Add("gcWidth", typeof(double));
        data.Columns.Add("gcUnits", typeof(string));
        data.Columns.Add("gcArea", typeof(double));

        IComponent laservInsp = CompList.GetByID(m_CL_SERVINSP);
        IComponentCollection SampleUnit = (IComponentCollection) laservInsp.GetProperty("SampleUnits");
        bool first = true;
        string uom = "Feet";
        double multiplier = 0;

        foreach(IComponent unit in SampleUnit)
        {
          double l = 0;
          double w = 0;
          double a = 0;

          if(first)
          {
            first = false;
            uom = unit.GetProperty("Units").ToString();
            Welririx.Core.Configuration.LinearUnit linearUnit = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(uom);
            multiplier = linearUnit.FootMultiplier;
          }

          if(multiplier > 0)
          {
            l = Converter.CastToDouble(unit.GetProperty("LengthFeet")) / multiplier;
            w = Converter.CastToDouble(unit.GetProperty("WidthFeet")) / multiplier;
            a = l * w;
          }

          data.Rows.Add(
           new Object[] {
           Converter.CastToInt(unit.GetProperty("InspectionSampleUnitKey")),
           unit.GetProperty("SampleUnitNumber").ToString(),
           unit.GetProperty("SampleDescription").ToString(),
           l,
           w,
           unit.GetProperty("Units").ToString(),
           a}
          );
        }

        if (gs != null)
        {
          lResult += gs.ClearData();
          lResult += gs.AddData(data, false);
        }
        else if (gdSampleUnit != null)
        {
          lResult += gdSampleUnit.AddData(data, false);
        }
      }

      return lResult;
    }

    /// <summary>
    /// Handles only the first added row. A code equal to an existing sample unit number, compared
    /// case-insensitively, sets a validation message on the code cell and saves nothing. Otherwise
    /// a unit is built from the collection's moniker minus Collection and linked to the service
    /// inspection. Meters are the feet times 0.3048, rounded to six places, so 10 feet stores
    /// 3.048. Meter area is the product of the two rounded sides.
    /// </summary>
    public Result OnAddSampleUnit()
    {
      Result lResult = Result.Success;
      GridState gs = (GridState)GetControlValueContaining("gdSampleUnit");
      
      if (gs != null && gs.AddedRows.Count > 0)
      {
        GridState.GridRow row = (GridState.GridRow)gs.AddedRows[0];

        IComponent laservInsp = CompList.GetByID(m_CL_SERVINSP);

        IComponentCollection SampleUnit = (IComponentCollection)laservInsp.GetProperty("SampleUnits");
        if (SampleUnit != null)
        {
          bool bSave = true;

          foreach (IComponent unit in SampleUnit)
          {
            if (unit.GetProperty("SampleUnitNumber").ToString().ToUpper() == row.Cells["gcCode"].Value.ToString().ToUpper())
            {
              base.SetValidationMessage(gs.ID + "!" + "gcCode", "Duplicate Sample Unit");
              bSave = false;
              break;
            }
          }

          if (bSave)
          {
            IComponent newSampleUnit = this.NewComponent(SampleUnit.MonikerName.Replace("Collection", ""));
            if (newSampleUnit != null)
            {
              newSampleUnit.SetProperty("InspectionKey", laservInsp);
              newSampleUnit.SetProperty("SampleUnitNumber", row.Cells["gcCode"].Value);
              newSampleUnit.SetProperty("SampleDescription", row.Cells["gcDescription"].Value);

              double Length = 0;
              double Width = 0;
              double Area = 0;

              string uom = "Feet";
              double multiplier = 0;
              uom = newSampleUnit.GetProperty("Units").ToString();
              Welririx.Core.Configuration.LinearUnit linearUnit = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(uom);
              multiplier = linearUnit.FootMultiplier;

              if (multiplier > 0)
              {
                // Grid values are multiplied by the multiplier of the new unit's own Units before
                // being stored in the feet fields. When the multiplier is not positive, all sizes
                // are stored as 0.
                Length = Converter.CastToDouble(row.Cells["gcLength"].Value) * multiplier;
                Width = Converter.CastToDouble(row.Cells["gcWidth"].Value) * multiplier;
                Area = Length * Width;
              }

              newSampleUnit.SetProperty("LengthFeet", Length);
              double lengthMet = System.Math.Round(Length * 0.3048,6);
              newSampleUnit.SetProperty("LengthMeters", lengthMet);
              newSampleUnit.SetProperty("WidthFeet", Width);
              double widthMet = System.Math.Round(Width * 0.3048, 6); 
              newSampleUnit.SetProperty("WidthMeters", widthMet);
              newSampleUnit.SetProperty("AreaFeet", Area);
              newSampleUnit.SetProperty("AreaMeters", lengthMet * widthMet);

              lResult = newSampleUnit.BeginTransaction("AddSampleUnits");

              if (lResult.IsSuccess)
              {
                lResult = newSampleUnit.Add();
                if (lResult.IsSuccess)
                {
                  lResult += newSampleUnit.CommitTransaction("AddSampleUnits");
                }
                else
                {
                  newSampleUnit.RollBackTransaction("AddSampleUnits");
                }
              }
              // Edits are accepted and the new unit is appended to the cached collection, so the
              // grid rebuilt from that collection shows it without reloading the inspection.
              gs.AcceptEdits();
              SampleUnit.Add(newSampleUnit);
              lResult += LoadSampleUnitGrid();
              gs.Refresh(true);
            }
          }
        }
      }

      return lResult;
    }

    /// <summary>
    /// Handles only the first updated row. The duplicate check skips the row's own key, so keeping
    /// the code unchanged passes. The stored unit is loaded by key, so its existing Units decides
    /// the feet conversion. The collection is reloaded from the database before the grid is
    /// rebuilt.
    /// </summary>
    public Result OnUpdateSampleUnit()
    {
      Result lResult = Result.Success;
      GridState gs = (GridState)GetControlValueContaining("gdSampleUnit");

      if (gs != null && gs.UpdatedRows.Count > 0)
      {
        GridState.GridRow row = (GridState.GridRow)gs.UpdatedRows[0];

        IComponent laservInsp = CompList.GetByID(m_CL_SERVINSP);

        IComponentCollection SampleUnit = (IComponentCollection)laservInsp.GetProperty("SampleUnits");
        if (SampleUnit != null)
        {
          bool bSave = true;

          foreach (IComponent unit in SampleUnit)
          {
            if (unit.GetProperty("SampleUnitNumber").ToString().ToUpper() == row.Cells["gcCode"].Value.ToString().ToUpper()
              && (unit.GetProperty("InspectionSampleUnitKey").ToString() != row.Cells["gcKey"].Value.ToString()))
            {
              base.SetValidationMessage(gs.ID + "!" + "gcCode", "Duplicate Sample Unit");
              bSave = false;
              break;
            }
          }

          if (bSave)
          {
            IComponent newSampleUnit = this.NewComponent(SampleUnit.MonikerName.Replace("Collection", ""));
            if (newSampleUnit != null)
            {
              newSampleUnit.SetProperty("InspectionSampleUnitKey", row.Cells["gcKey"].Value);
              newSampleUnit.LoadByKey();

              newSampleUnit.SetProperty("SampleUnitNumber", row.Cells["gcCode"].Value);
              newSampleUnit.SetProperty("SampleDescription", row.Cells["gcDescription"].Value);

              double Length = 0;
              double Width = 0;
              double Area = 0;

              string uom = "Feet";
              double multiplier = 0;
              uom = newSampleUnit.GetProperty("Units").ToString();
              Welririx.Core.Configuration.LinearUnit linearUnit = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(uom);
              multiplier = linearUnit.FootMultiplier;

              if (multiplier > 0)
              {
                Length = Converter.CastToDouble(row.Cells["gcLength"].Value) * multiplier;
                Width = Converter.CastToDouble(row.Cells["gcWidth"].Value) * multiplier;
                Area = Length * Width;
              }

              newSampleUnit.SetProperty("LengthFeet", Length);
              double lengthMet = System.Math.Round(Length * 0.3048,6);
              newSampleUnit.SetProperty("LengthMeters", lengthMet);
              newSampleUnit.SetProperty("WidthFeet", Width);
              double widthMet = System.Math.Round(Width * 0.3048,6); 
              newSampleUnit.SetProperty("WidthMeters", widthMet);
              newSampleUnit.SetProperty("AreaFeet", Area);
              newSampleUnit.SetProperty("AreaMeters", lengthMet*widthMet);


              lResult = newSampleUnit.BeginTransaction("UpdateSampleUnits");

              if (lResult.IsSuccess)
              {
                lResult = newSampleUnit.Update();
                if (lResult.IsSuccess)
                {
                  lResult += newSampleUnit.CommitTransaction("UpdateSampleUnits");
                }
                else
                {
                  newSampleUnit.RollBackTransaction("UpdateSampleUnits");
                }
              }
              gs.AcceptEdits();
              SampleUnit.Load();
              lResult += LoadSampleUnitGrid();
              gs.Refresh(true);
            }         
          }
        }
      }

      return lResult;
    }

    /// <summary>
    /// Deletes each key in DeletedKeys in its own transaction, and the returned result reflects the
    /// last key processed. Neither the cached SampleUnits collection nor the grid is rebuilt here.
    /// </summary>
    public Result OnDeleteSampleUnit()
    {
      Result lResult = Result.Success;
      GridState gs = (GridState)GetControlValueContaining("gdSampleUnit");
      
      if (gs != null)
      {
        foreach (int key in gs.DeletedKeys)
        {
          IComponent laservInsp = CompList.GetByID(m_CL_SERVINSP);

          IComponentCollection SampleUnit = (IComponentCollection)laservInsp.GetProperty("SampleUnits");
          if (SampleUnit != null)
          {
            IComponent newSampleUnit = this.NewComponent(SampleUnit.MonikerName.Replace("Collection", ""));
            if (newSampleUnit != null)
            {
              newSampleUnit.SetProperty("InspectionSampleUnitKey", key);
              newSampleUnit.LoadByKey();

              lResult = newSampleUnit.BeginTransaction("DeleteSampleUnits");

              if (lResult.IsSuccess)
              {
                lResult = newSampleUnit.Delete();
                if (lResult.IsSuccess)
                {
                  lResult += newSampleUnit.CommitTransaction("DeleteSampleUnits");
                }
                else
                {
                  newSampleUnit.RollBackTransaction("DeleteSampleUnits");
                }
              }
            }
          }
        }
      }

      return lResult;
    }
    #endregion

    /// <summary>
    /// Adds the history tab only for asset type code 100, the same code that selects the
    /// no-component observation control. Swap_RoadwayHistory is the rule that fills the tab.
    /// </summary>
    public Result AddRoadwayHistoryTab()
    {
      Result lResult = Result.Success;
      string sTabName = "";

      TabPane tp = (TabPane)FindControl("tpInspViewer");
      if (tp != null)
      {
        IComponent oComp = CompList.GetByID(m_CL_SERVINSP);
        if (oComp != null && Converter.CastToInt(oComp.GetProperty("Asset.AssetType.AssetType")) == 100)
        {
          // add roadway history tab
          TabPage oTPPlacementMethods = new TabPage("tpRoadwayHistory");
          oTPPlacementMethods.Icon = @"WorkOrder/15x13_History.gif";
          oTPPlacementMethods.Method = "Swap_RoadwayHistory";
          oTPPlacementMethods.Moniker = GetType().ToString();
          lResult += base.LoadLocalString(ref sTabName, "RoadwayHistory_TabPaneTitle");
          oTPPlacementMethods.Title = sTabName;
          oTPPlacementMethods.AppletId = VContext.InstanceId;
          oTPPlacementMethods.ID = "tpRoadwayHistory";

          tp.Pages.Add(oTPPlacementMethods);
        }
      }

      return lResult;
    }

    /// <summary>
    /// Reads the user's roadway unit preference as a feet multiplier, defaulting to 1.0 when unset.
    /// The ROADWAY units in the config are then scanned, and the first whose FootMultiplier differs
    /// from the preference by less than 0.000001 supplies the label. With no match, the label is
    /// the name of the last unit that resolved.
    /// </summary>
    public Result Swap_RoadwayHistory(params object[] keys)
    {
			Result res = Result.Success;
			res = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + @"/../AssetManagementApplet/Inspections/AssetUpdateServiceInsp_RoadwayHistory.ascx");

			double dFtMultiplier = 1.0;
			string sUOM = "";
			object o = CurrentUser.Preferences.Get("Welririx8", "Roadway", "RWUnitOfMeasure");
			if (o != null)
			{
				dFtMultiplier = Converter.CastToDouble(o);
			}
			XmlDocument ocDoc = null;
			res += XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref ocDoc);
			if (res.IsSuccess)
			{
				XmlNodeList xmlNodeList = ocDoc.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM"); // RW uses UOM ids (e.g. FT)
				foreach (XmlNode node in xmlNodeList)
				{
					string sName = node.Attributes["name"].Value;
					Welririx.Core.Configuration.UnitOfMeasure uom = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", node.Attributes["name"].Value);
					if (uom != null)
					{
						sUOM = uom.UnitName;
						double result = ((Welririx.Core.Configuration.LinearUnit)uom).FootMultiplier - dFtMultiplier;
						if (result > -0.000001 && result < 0.000001)
						{
							break;
						}
					}
				}
			}

			IComponent oLafServInsp = CompList.GetByID(m_CL_SERVINSP);
      ArrayList alRoadwayHistory;
      res += RoadwayHistoryGrid(oLafServInsp, sUOM, dFtMultiplier, out alRoadwayHistory);

      DataTable roadwayHistory = new DataTable();
      roadwayHistory.Columns.Add("gcEffective", typeof(DateTime));
      roadwayHistory.Columns.Add("gcExpire", typeof(DateTime));
      roadwayHistory.Columns.Add("gcAssetID", typeof(string));
      roadwayHistory.Columns.Add("gcDescription", typeof(string));
      roadwayHistory.Columns.Add("gcPercent", typeof(double));
      roadwayHistory.Columns.Add("gcKey", typeof(int));

			// Every output row, separators included, takes the next counter value as its grid key.
			int intRecordCounter = 1;
			int b = 0;

			// Emits the history in groups, one per distinct effective date, with a blank separator
			// row between groups. b counts the rows already placed. Each pass first repeats
			// earlier rows whose expire date is unset, then takes the next unplaced row and every
			// following row with the same effective date. For R0, which has an expire date, and R1
			// and R2, which share a later date, the output is R0, a blank row, then R1 and R2.
			while (b < alRoadwayHistory.Count)
			{
				int a = 0;
				DateTime opDate = NullDefault.DateTimeDefault;
				foreach (object o1 in alRoadwayHistory)
				{
					if (o1 is ArrayList)
					{
						ArrayList alHistory2 = (ArrayList)o1;
						bool addIn = false;

						DateTime gcEffective = (DateTime)alHistory2[0];
						DateTime gcExpire = (DateTime)alHistory2[1];
						if (a < b)
						{
							if (gcExpire == NullDefault.DateTimeDefault)
							{
								addIn = true;
							}
						}
						else if (opDate == NullDefault.DateTimeDefault)
						{
							opDate = gcEffective;
							addIn = true;
							b++;
						}
						else if (opDate == gcEffective)
						{
							addIn = true;
							b++;
						}
						if (addIn)
						{
							roadwayHistory.Rows.Add(new object[] {
                alHistory2[0],
                alHistory2[1],
                alHistory2[2],
                alHistory2[3],
                alHistory2[4],
                intRecordCounter++
                  });
						}
						a++;
					}
				}
				if (b < alRoadwayHistory.Count)
				{
					roadwayHistory.Rows.Add(new object[] {
                NullDefault.DateTimeDefault,
                NullDefault.DateTimeDefault,
                "",
                "",
                0.0d,
                intRecordCounter++
                });
				}
			}

			// Rows are added only to a Grid control; this rule has no GridState path.
			Grid tmpGrid = (Grid)FindControl("gdRoadwayHistory");
      if (tmpGrid != null)
      {
        res += tmpGrid.AddData(roadwayHistory); 
      }
      return res;
    }

    /// <summary>
    /// Builds the list that Swap_RoadwayHistory groups; each entry holds effective date, expire
    /// date, roadway ID, description and percentage. History rows for this inspection dated up to
    /// now are read oldest first, and Reverse operations are left out. From and to positions are
    /// multiplied by the preference multiplier, so with a multiplier of 2, positions 100 and 250
    /// read as 200 and 500.
    /// </summary>
    private Result RoadwayHistoryGrid(IComponent oComp, string sUOM, double dFtMultiplier, out ArrayList alRoadwayHistory)
    {
      Result result = Result.Success;
      alRoadwayHistory = new ArrayList(1);
      string mon, prop;
      DateTime currDate = NullDefault.DateTimeDefault;

      DBOperativeCollection key = new DBOperativeCollection();
      DBOperativeCollection where = new DBOperativeCollection();
      DBOperativeCollection sort = new DBOperativeCollection();

      mon = @"AssetManagement.Roadway";

      prop = @"RoadwayHistory.InspectionKey";
      key.Add(new IDOperativeByCommonID(mon, prop, ComparisonOperator.Equal, oComp.GetProperty("InspectionNumber")));
      prop = @"RoadwayHistory.OperationDate";
      key.Add(new IDOperativeByCommonID(mon, prop, ComparisonOperator.LessThanEqual, ServerApplication.GetDateNow()));
      prop = @"RoadwayHistory";
      where.Add(new IDOperativeByCommonID(mon, prop));
      prop = @"RoadwayHistory.OperationDate";
      sort.Add(new IDOperativeByCommonID(mon, prop, OrderByDirection.Ascending));

      IRoadwayHistoryCollection roadwayHistColl = (IRoadwayHistoryCollection)this.NewComponent("Welririx.AssetManagement.Roadway.RoadwayHistoryCollection");

      result += roadwayHistColl.Load(where, key, sort);

      if (result.IsSuccess && !result.IsNoDataFound)
      {
        IRoadway firstRoadway = (IRoadway)this.NewComponent("Welririx.AssetManagement.Roadway.Roadway");
        string sTmp = "";
        double dRWLFrom = 0.0;
        double dRWLTo = 0.0;
        foreach (IRoadwayHistory roadwayHist in roadwayHistColl)
        {
          if (!(roadwayHist.OperationType == "Reverse"))
          {

            ArrayList alHistory = new ArrayList();
            alHistory.Add(roadwayHist.OperationDate);
            alHistory.Add(roadwayHist.ExpireDate);
            alHistory.Add(roadwayHist.Roadway.ID);
            dRWLFrom = roadwayHist.RoadwayFrom * dFtMultiplier;
            dRWLTo = roadwayHist.RoadwayTo * dFtMultiplier;
            switch (roadwayHist.OperationType)
            {
              case "Add":
                result += base.LoadLocalString(ref sTmp, "LengthAdjustedDesc", dRWLFrom.ToString(), dRWLTo.ToString(), sUOM, roadwayHist.RoadwayID);
                break;
              case "Remove":
                result += base.LoadLocalString(ref sTmp, "LengthAdjustedDesc", dRWLFrom.ToString(), dRWLTo.ToString(), sUOM, roadwayHist.RoadwayID);
                break;
              case "Split":
                result += base.LoadLocalString(ref sTmp, "LengthAdjustedDesc", dRWLFrom.ToString(), dRWLTo.ToString(), sUOM, roadwayHist.RoadwayID);
                break;
              case "Merge":
                result += base.LoadLocalString(ref sTmp, "RoadwayMerge", roadwayHist.RoadwayID, roadwayHist.RoadwayIDMerge);
                break;
            }
            alHistory.Add(sTmp);
            alHistory.Add(roadwayHist.Percentage);

            alRoadwayHistory.Add(alHistory);

            // The first kept operation's date becomes the expire date of the leading row that
            // stands for the asset itself.
            if (currDate == NullDefault.DateTimeDefault)
              currDate = roadwayHist.OperationDate;
          }
        }// end for loop
      }

      // A leading entry for the inspection's asset is always inserted at index 0. It runs from the
      // inspection's added date to that first operation date, or the unset date when there is
      // none, at 100 percent.
      ArrayList alNewVal = new ArrayList();
      alNewVal.Add(oComp.GetProperty("AddedDateTime"));
      alNewVal.Add(currDate);
      alNewVal.Add(((string)oComp.GetProperty("Asset.ID")).ToString());
      alNewVal.Add("");
      alNewVal.Add(100.0d);
      alRoadwayHistory.Insert(0, alNewVal);

      return result;
    }

    #region Usage related rules
    /// <summary>
    /// Runs after a delete so the removed rows are no longer selected. Refresh then redraws the
    /// grid.
    /// </summary>
    public void ClearResourceUsageGridSelections()
    {
      GridState grid = (GridState)GetControlValContaining(GetDecoratedName("gResourceUsage"));

      if (grid != null)
      {
        grid.ClearSelections();
        grid.Refresh(true);
      }
    }

    /// <summary>
    /// Collects the key values from the registered GridState and returns
    /// them in an array.
    /// </summary>
    /// <returns></returns>
    private string[] GetSelectedKeys()
    {
      // Returns null when nothing is selected. Otherwise it returns one slot per selected row,
      // holding the value of the cell whose column binds to gcSummaryOrdinal. A row without that
      // cell leaves its slot null, because index advances for every row.
      string[] retVal = null;
      int index = 0;

      string controlId = GetDecoratedName("gResourceUsage");
      if (controlId != null)
      {
        GridState grid = GetControlValue(controlId) as GridState;
        if (grid != null && grid.SelectedRows.Count > 0)
        {
          retVal = new string[grid.SelectedRows.Count];

          foreach (GridState.GridRow row in grid.SelectedRows)
          {
            foreach (GridState.GridCell cell in row.Cells)
            {
              if (cell.Column.ID != null)
              {
                if (cell.Column.Bind.CompareTo("gcSummaryOrdinal") == 0)
                {
                  retVal[index] = cell.Value.ToString();
                  break;
                }
              }
            }
            index++;

          }//end for
        }
      }
      return retVal;
    }

    /// <summary>
    /// Attempts to delete selected cost rows based on the user's
    /// access to the operations of each type of cost.
    /// </summary>
    /// <param name="selectedRowsKeys"></param>
    /// <param name="errorList"></param>
    /// <param name="atLeastOneRowWasDeleted"></param>
    /// <param name="atLeastOneDeleteWasNotAllowed"></param>
    /// <returns></returns>
    public Result DeleteSelectedUsageRowsIfAccessAllows(ref string[] selectedRowsKeys,
      ref HashSet<string> errorList, out bool atLeastOneRowWasDeleted, out bool atLeastOneDeleteWasNotAllowed)
    {
      // Each key is split into its type letter and cost key, so X17 means extra item cost 17. The
      // cost is loaded before access is checked because the right depends on the record: a
      // contract above 1, a non-empty employee name, or a unit asset key above 1 selects the
      // specific right, otherwise the type-level right applies. Unknown letters are skipped.
      // errorList is a set, so three denied labor rows report Labor once.
      Result result = Result.Success;
      atLeastOneRowWasDeleted = false;
      atLeastOneDeleteWasNotAllowed = false;

      if (selectedRowsKeys != null && selectedRowsKeys.Length > 0)
      {
        for (int i = 0; i < selectedRowsKeys.Length; i++)
        {
          string costType = string.Copy(selectedRowsKeys[i].Substring(0, 1));
          // int.Parse throws for a non-numeric remainder. The keys come from the ordinals that
          // SummarizeInspectionCosts builds.
          int costKey = int.Parse(selectedRowsKeys[i].Substring(1));
          IComponent costComp = null;
          bool hasAccess = false;
          string message;

          switch (costType)
          {
            case "C":
            {
              // Contractor and Service Contract
              bool hasAccessContractor = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Contractor", "Delete" });
              bool hasAccessSvcContract = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Service Contract", "Delete" });

              costComp = this.NewComponent<IAssetInspectionContractorCost>();
              ((IAssetInspectionContractorCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              // A failed load skips the row, and because the load result was added to result,
              // OnDeleteSelectedUsage then neither refreshes the grid nor reports denied rows.
              if (result.IsSuccess == false)
                continue;

              hasAccess = (((IAssetInspectionContractorCost)costComp).Contract.ContractKey > 1) ? hasAccessSvcContract : hasAccessContractor;
              message = (((IAssetInspectionContractorCost)costComp).Contract.ContractKey > 1)
                ? base.LoadLocalString("ResourceUsageTypeServiceContract", typeof(AssetUpdateServiceInspApplet))
                : base.LoadLocalString("ResourceUsageTypeContractor", typeof(AssetUpdateServiceInspApplet));

              break;
            }
            case "L":
            {
              // Labor or JobClass
              bool hasAccessNonSkilled = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Labor", "Delete" });
              bool hasAccessJobClass = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Job Class", "Delete" });

              costComp = this.NewComponent<IAssetInspectionLaborCost>();
              ((IAssetInspectionLaborCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              // A non-empty employee name marks a Labor cost, and a blank name is treated as a
              // job-class cost.
              hasAccess = (((IAssetInspectionLaborCost)costComp).Employee.Name != "") ? hasAccessNonSkilled : hasAccessJobClass;
              message = (((IAssetInspectionLaborCost)costComp).Employee.Name != "")
                ? base.LoadLocalString("ResourceUsageTypeLabor", typeof(AssetUpdateServiceInspApplet))
                : base.LoadLocalString("ResourceUsageTypeJobClass", typeof(AssetUpdateServiceInspApplet));
              break;
            }
            case "F":
            {
              // FleetEquipment or FleetEquipmentType
              bool hasAccessFleetEq = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Fleet Equipment", "Delete" });
              bool hasAccessFleetEqType = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Fleet Equipment Type", "Delete" });

              costComp = this.NewComponent<IAssetInspectionFleetEquipmentCost>();
              ((IAssetInspectionFleetEquipmentCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              hasAccess = (((IAssetInspectionFleetEquipmentCost)costComp).EquipmentUnit.AssetKey > 1) ? hasAccessFleetEq : hasAccessFleetEqType;
              message = (((IAssetInspectionFleetEquipmentCost)costComp).EquipmentUnit.AssetKey > 1)
                ? base.LoadLocalString("ResourceUsageTypeFleetEquipment", typeof(AssetUpdateServiceInspApplet))
                : base.LoadLocalString("ResourceUsageTypeFleetEquipmentType", typeof(AssetUpdateServiceInspApplet));
              break;
            }
            case "P":
            {
              // PlantEquipment or PlantEquipmentType
              bool hasAccessPlantEQ = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Plant Equipment", "Delete" });
              bool hasAccessPlantEQType = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Plant Equipment Type", "Delete" });

              costComp = this.NewComponent<IAssetInspectionPlantEquipmentCost>();
              ((IAssetInspectionPlantEquipmentCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              hasAccess = (((IAssetInspectionPlantEquipmentCost)costComp).EquipmentUnit.AssetKey > 1) ? hasAccessPlantEQ : hasAccessPlantEQType;
              message = (((IAssetInspectionPlantEquipmentCost)costComp).EquipmentUnit.AssetKey > 1)
                ? base.LoadLocalString("ResourceUsageTypePlantEquipment", typeof(AssetUpdateServiceInspApplet))
                : base.LoadLocalString("ResourceUsageTypePlantEquipmentType", typeof(AssetUpdateServiceInspApplet));
              break;
            }
            case "X":
            {
              // ExtraItem
              hasAccess = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Extra Item", "Delete" });

              costComp = this.NewComponent<IAssetInspectionExtraItemCost>();
              ((IAssetInspectionExtraItemCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              message = base.LoadLocalString("ResourceUsageTypeExtraItem", typeof(AssetUpdateServiceInspApplet));
              // Extra item and tool costs each have a single right, so they delete or report here
              // and then skip the shared step below.
              if (hasAccess)
              {
                result += costComp.Delete();
                atLeastOneRowWasDeleted = true;
              }
              else
              {
                errorList.Add(message);
                atLeastOneDeleteWasNotAllowed = true;
              }

              continue;
            }
            case "T":
            {
              // Tool
              hasAccess = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Tool", "Delete" });

              costComp = this.NewComponent<IAssetInspectionToolCost>();
              ((IAssetInspectionToolCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              message = base.LoadLocalString("ResourceUsageTypeTool", typeof(AssetUpdateServiceInspApplet));
              if (hasAccess)
              {
                result += costComp.Delete();
                atLeastOneRowWasDeleted = true;
              }
              else
              {
                errorList.Add(message);
                atLeastOneDeleteWasNotAllowed = true;
              }

              continue;
            }
            case "V":
            {
              // Vehicle or VehicleType
              bool hasAccessVehicle = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Vehicle", "Delete" });
              bool hasAccessVehicleType = CurrentUser.HasAccess(new string[] { "Asset Management", "AssetInspection", "Resource Usage", "Vehicle Type", "Delete" });

              costComp = this.NewComponent<IAssetInspectionVehicleCost>();
              ((IAssetInspectionVehicleCost)costComp).CostKey = costKey;
              result += costComp.LoadByKey();
              if (result.IsSuccess == false)
                continue;

              hasAccess = (((IAssetInspectionVehicleCost)costComp).Vehicle.AssetKey > 1) ? hasAccessVehicle : hasAccessVehicleType;
              message = (((IAssetInspectionVehicleCost)costComp).Vehicle.AssetKey > 1)
                ? base.LoadLocalString("ResourceUsageTypeVehicle", typeof(AssetUpdateServiceInspApplet))
                : base.LoadLocalString("ResourceUsageTypeVehicleType", typeof(AssetUpdateServiceInspApplet));
              break;
            }
            default:
            {
              // type not recognized
              continue;
            }
          }//end switch

          // Shared delete-or-report step for the cost types that choose between two rights.
          if (hasAccess)
          {
            result += costComp.Delete();
            atLeastOneRowWasDeleted = true;
          }
          else
          {
            errorList.Add(message);
            atLeastOneDeleteWasNotAllowed = true;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Deletes selected inspection cost rows.
    /// If there is at least 1 delete that was not allowed based on the 
    /// user's permissions to delete each act, then show an error to the user and
    /// state what was restricted.
    /// </summary>
    /// <returns></returns>
    public Result OnDeleteSelectedUsage()
    {
      // Deletes what the user may delete and, if anything was removed, rebuilds and deselects the
      // grid. Denied types are listed, joined with commas, in one message box.
      Result result = Result.Success;
      bool atLeastOneRowWasDeleted = false;
      bool atLeastOneDeleteWasNotAllowed = false;
      HashSet<string> errorList = new HashSet<string>();

      string[] selectedRowKeys = this.GetSelectedKeys();

      result = this.DeleteSelectedUsageRowsIfAccessAllows(ref selectedRowKeys, ref errorList, out atLeastOneRowWasDeleted, out atLeastOneDeleteWasNotAllowed);

      if (result.IsSuccess)
      {
        if (atLeastOneRowWasDeleted)
        {
          this.RefreshResourceUsageGrid();
          this.ClearResourceUsageGridSelections();
        }

        if (atLeastOneDeleteWasNotAllowed)
        {
          var arrErrorList = new string[errorList.Count];

          errorList.CopyTo(arrErrorList);

          this.OpenMessageBox(base.LoadLocalString("ResourceUsageTypeInsufficientAccessRights", typeof(AssetUpdateServiceInspApplet), string.Join(", ", arrErrorList)));
        }
      }

      return result;
    }
    #endregion

    /// <summary>
    /// Loads the asset, then its type-specific record through the moniker for its type code, and
    /// copies one size and its unit into the form. Codes 21 and 31 use PipeLength, 26 and 33 use
    /// Length, 22 and 30 put Depth into the depth controls, and any other linear-class type except
    /// 81 uses Length. Other types change nothing. A control missing from the page gets its value
    /// through SetControlValue.
    /// </summary>
    private Result SetAssetLengthAndUOM(int iAssetKey)
    {
      Result res = Result.Success;

      double length = 0;
      string uom = string.Empty;

      IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset", CurrentUser.UserInfo);
      asset.AssetKey = iAssetKey;
      res = asset.LoadByKey();
      if (res.IsSuccess && !res.IsNoDataFound)
      {
        int assetType = asset.AssetType.AssetType;
        string monikerName = BaseClassUtil.GetAssetMonikerFromTypeCode(assetType);
        IComponent typeComp = NewComponent(monikerName, CurrentUser.UserInfo);
        if (typeComp != null)
        {
          res = typeComp.SetProperty("AssetKey", asset.AssetKey);
          res += typeComp.LoadByKey();

          if (res.IsSuccess && !res.IsNoDataFound)
          {
            if (assetType == 21 || assetType == 31)
            {
              length = (double)typeComp.GetProperty("PipeLength");
              uom = (string)typeComp.GetProperty("PipeLengthUOM");
              EditBox ebAssetLength = FindControl<EditBox>("ebAssetLength");
              if (ebAssetLength != null)
              {
                ebAssetLength.Text = length.ToString();
              }
              else
              {
                base.SetControlValue("ebAssetLength", length);
              }

              DropDownBox ddbAssetLengthUOM = FindControl<DropDownBox>("ddbAssetLengthUOM");
              if (ddbAssetLengthUOM != null)
              {
                ddbAssetLengthUOM.SelectedValue = uom.ToString();
              }
              else
              {
                base.SetControlValue("ddbAssetLengthUOM", uom);
              }
            }
            else if (assetType == 26 || assetType == 33)
            {
              length = (double)typeComp.GetProperty("Length");
              uom = (string)typeComp.GetProperty("LengthUOM");
              EditBox ebAssetLength = FindControl<EditBox>("ebAssetLength");
              if (ebAssetLength != null)
              {
                ebAssetLength.Text = length.ToString();
              }
              else
              {
                base.SetControlValue("ebAssetLength", length);
              }

              DropDownBox ddbAssetLengthUOM = FindControl<DropDownBox>("ddbAssetLengthUOM");
              if (ddbAssetLengthUOM != null)
              {
                ddbAssetLengthUOM.SelectedValue = uom.ToString();
              }
              else
              {
                base.SetControlValue("ddbAssetLengthUOM", uom);
              }
            }
            else if (assetType == 22 || assetType == 30)
            {
              length = (double)typeComp.GetProperty("Depth");
              uom = (string)typeComp.GetProperty("DepthUOM");
              EditBox ebAssetDepth = FindControl<EditBox>("ebAssetDepth");
              if (ebAssetDepth != null)
              {
                ebAssetDepth.Text = length.ToString();
              }
              else
              {
                base.SetControlValue("ebAssetDepth", length);
              }

              DropDownBox ddbAssetDepthUOM = FindControl<DropDownBox>("ddbAssetDepthUOM");
              if (ddbAssetDepthUOM != null)
              {
                ddbAssetDepthUOM.SelectedValue = uom.ToString();
              }
              else
              {
                base.SetControlValue("ddbAssetDepthUOM", uom);
              }
            }
            else if (asset.AssetType.Class == AssetTypeClass.Linear && assetType != 81)
            {
              length = (double)typeComp.GetProperty("Length");
              uom = (string)typeComp.GetProperty("LengthUOM");
              EditBox ebAssetLength = FindControl<EditBox>("ebAssetLength");
              if (ebAssetLength != null)
              {
                ebAssetLength.Text = length.ToString();
              }
              else
              {
                base.SetControlValue("ebAssetLength", length);
              }

              DropDownBox ddbAssetLengthUOM = FindControl<DropDownBox>("ddbAssetLengthUOM");
              if (ddbAssetLengthUOM != null)
              {
                ddbAssetLengthUOM.SelectedValue = uom.ToString();
              }
              else
              {
                base.SetControlValue("ddbAssetLengthUOM", uom);
              }
            }
          }
        }
      }

      return res;
    }

    /// <summary>
    /// info[0] must be the picker's GridState. Its selected key, when above 1, refills the asset
    /// size fields for the newly picked asset.
    /// </summary>
    public Result OnUnitIdChanged(params object[] info)
    {
      Result res = Result.Success;

      if (info != null && info.Length > 0)
      {
        GridState inspGrid = (GridState)info[0];
        int assetKey = Converter.CastToInt(inspGrid.SelectedKey);

        if (assetKey > 1)
        {
          res = SetAssetLengthAndUOM(assetKey);
        }
      }

      return res;
    }

    /// <summary>
    /// Opens the group inspection viewer as a separate applet when the group key is above 1.
    /// </summary>
    public Result OpenGroupInspViewer()
    {
      Result lResult = Result.Success;
      IComponent oComp = CompList.GetByID(m_CL_SERVINSP);

      if (oComp != null)
      {
        int intKey = Converter.CastToInt(oComp.GetProperty("GroupInspection.GroupInspectionKey"));
        if (intKey > 1)
        {
          lResult += this.OpenApplet("Welririx.AssetManagement.GroupInspectionViewerApplet", intKey);
        }
      }
      return lResult;
    }

    #region Inspection Log
    /// <summary>
    /// Loads the log control into the tab without filling its grid. The log tab is wired to
    /// Rule_swpAssetInspectionLog, which also fills the grid.
    /// </summary>
    public Result SwapRule_Log(params object[] keys)
    {
      Result res = Result.Success;
      res = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_Log.ascx");
      return res;
    }
    #endregion

    #region Associations
    /// <summary>
    /// Loads the associations control into the tab whose ID arrives in keys[0].
    /// </summary>
    public Result SwapRule_Associations(params object[] keys)
    {
      Result result = Result.Success;

      result = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_Associations.ascx");

      return result;
    }
    #endregion

    /// <summary>
    /// Opens the asset type's create applet with the current service and asset inspections as
    /// templates. The Observations collection is cleared first so the copy carries none. Because
    /// the cached service inspection is the object cleared, it stays without observations until it
    /// is reloaded.
    /// </summary>
    public Result OnDuplicateInspection()
    {
      Result res = Result.Success;

      IAssetInspection assetInspection = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);
      Welririx.Core.Business.IComponent oServInsp = CompList.GetById<Welririx.Core.Business.IComponent>(m_CL_SERVINSP);
      Welririx.Core.Business.IComponentCollection oObsColl =
        oServInsp.GetProperty<Welririx.Core.Business.IComponentCollection>("Observations");
      oObsColl.Clear();

      res = base.OpenApplet(assetInspection.AssetType.InspectionCreateAppletMoniker, oServInsp, assetInspection, true);

      return res;
    }

    /// <summary>
    /// Same as OnDuplicateInspection, but the observations stay on the service inspection, so the
    /// create applet receives them as well.
    /// </summary>
    public Result OnDuplicateInspectionAndObs()
    {
      Result res = Result.Success;

      IAssetInspection assetInspection = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);
      Welririx.Core.Business.IComponent oServInsp = CompList.GetById<Welririx.Core.Business.IComponent>(m_CL_SERVINSP);

      res = base.OpenApplet(assetInspection.AssetType.InspectionCreateAppletMoniker, oServInsp, assetInspection, true);

      return res;
    }

    /// <summary>
    /// Moves the inspection to an asset picked on the map. The pick must be an asset, must differ
    /// from the current one and must share its asset type, and the user needs the Update right;
    /// each failed rule shows its own message. The save skips child-applet validation, and the
    /// change reaches the child applets only if the save succeeds.
    /// </summary>
    public Result OnMapDrawerSetLocation(IComponent selectedComp)
    {
      Result result = Result.Success;
      if (selectedComp is IBaseAsset)
      {
        string InspTypeAccessGroupPath = m_InspTypeAccessGroupPath;

        IComponent servInsp = CompList.GetByID(m_CL_SERVINSP);
        int oldAssetKey = (int)servInsp.GetProperty("Asset.AssetKey");

        //if setting a new location
        if (oldAssetKey != ((IBaseAsset)selectedComp).AssetKey)
        {
          IAssetType assetType = (IAssetType)servInsp.GetProperty("Asset.AssetType");

          //Check if the inspection asset type is same as selected asset
          if (assetType.AssetType == ((IBaseAsset)selectedComp).AssetType.AssetType)
          {
            if (!assetType.IsSystemType())
            {
              InspTypeAccessGroupPath = assetType.GetInspectionAccessPath();
            }

            //check if user have access to update current inspection
            string sInspTypeCode = servInsp.GetProperty("InspectionType.InspectionType").ToString();
            if (base.CurrentUser.HaveAccRight(InspTypeAccessGroupPath + sInspTypeCode + @"/Update"))
            {
              servInsp.SetProperty("Asset.AssetKey", ((IBaseAsset)selectedComp).AssetKey);
              result += UpdateInspInfo(false);

              if (result.IsSuccess)
              {
                result += this.ToChildApplets();
              }
            }
            else
            {
              result += OpenMessageBox(LoadLocalString("NoPermissionToUpdate", typeof(AssetUpdateServiceInspApplet)));
            }
          }
          else
          {
            result += OpenMessageBox(LoadLocalString("InvalidAssetType", typeof(AssetUpdateServiceInspApplet)));
          }
        }
        else
        {
          result += OpenMessageBox(LoadLocalString("SameAsset", typeof(AssetUpdateServiceInspApplet)));
        }
      }
      return result;
    }

    #region "Asset Inspection Log"
    /// <summary>
    /// Fills the log grid only after the control has loaded into the tab.
    /// </summary>
    public Result Rule_swpAssetInspectionLog(params object[] keys)
    {
      Result result = Result.Success;
      result = base.FillTab(base.VContext.SourceID, (string)keys[0], this.PagePath + this.m_APPLETPATH + @"Inspections/AssetUpdateServiceInsp_Log.ascx");

      if (result.IsSuccess)
      {
        Grid gAssetInspectionLogs = (Grid)FindControl("gAssetInspectionLogs");
        result = OnLoadAssetInspectionsLogGrid();
      }

      return result;
    }

    /// <summary>
    /// Loads every log entry for the asset inspection's common key and writes six columns per
    /// entry. When the Grid control is on the page, rows go straight to it; otherwise its GridState
    /// is cleared and refilled. Each row is keyed by its log key, SetCellData targets the row ID
    /// that AddRow returns, and an empty ID skips that row's cells.
    /// </summary>
    protected Result OnLoadAssetInspectionsLogGrid()
    {
      Result lResult = Result.Success;
      DataTable dtAssetInspectionLogs = new DataTable();

      IAssetInspectionLogCollection oAssetInspectionLogCol = (IAssetInspectionLogCollection)NewComponent("Welririx.AssetManagement.AssetInspectionLogCollection");

      IAssetInspection assetInspection = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);

      if (oAssetInspectionLogCol != null)
      {
        //Retrieving Grid object, which will be used as either one of these two objects - Gridstate or Grid Object
        Grid grdAssetInspectionLogs = (Grid)FindControl("gAssetInspectionLogs");
        string resultAssetInspHistRecList;

        if (grdAssetInspectionLogs != null)
        {
          //Fire Query to load all the Inspections Log History
          oAssetInspectionLogCol.SetProperty("AssetInspNum", assetInspection.CommonInspectionKey);
          lResult += oAssetInspectionLogCol.Load();
          if (oAssetInspectionLogCol.Count > 0)//Data Retrieved, then add those rows to grid.
          {
            foreach (IAssetInspectionLog oAssetInspectionLog in oAssetInspectionLogCol)
            {
              resultAssetInspHistRecList = "";
              // add a row, with its key
              resultAssetInspHistRecList = grdAssetInspectionLogs.AddRow(oAssetInspectionLog.AssetInspLogKey);
              if (resultAssetInspHistRecList != null && resultAssetInspHistRecList.Length > 0)
              {
                //Assigning value to Asset Inspection Log Display Type
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogType", oAssetInspectionLog.LogType.Code);

                //Assigning value to Asset Inspection Log Type Description
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogTypeDesc", oAssetInspectionLog.LogType.Description);

                //Assigning value to Asset Inspection Log Date
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogDate", oAssetInspectionLog.LogFromDateTime);

                //Assigning value to Asset Inspection "To Date"
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionToDate", oAssetInspectionLog.LogToDateTime);

                //Assigning value to Asset Inspection Log By
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogBy", oAssetInspectionLog.LogBy);

                //Assigning value to Asset Inspection Log Comment
                lResult = grdAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogComment", oAssetInspectionLog.Comments);
              }
            }
          }
        }
        else
        {
          string sControlId;
          sControlId = GetDecoratedName("gAssetInspectionLogs");
          if (sControlId != null)
          {
            GridState gsAssetInspectionLogs = (GridState)GetControlValue(sControlId);
            if (gsAssetInspectionLogs != null)
            {
              gsAssetInspectionLogs.ClearData();
              oAssetInspectionLogCol.SetProperty("AssetInspNum", assetInspection.CommonInspectionKey);
              lResult += oAssetInspectionLogCol.Load();
              if (oAssetInspectionLogCol.Count > 0)//Data Retrieved, then add those rows to grid.
              {
                foreach (IAssetInspectionLog oAssetInspectionLog in oAssetInspectionLogCol)
                {
                  resultAssetInspHistRecList = "";
                  // add a row, with its key
                  resultAssetInspHistRecList = gsAssetInspectionLogs.AddRow(oAssetInspectionLog.AssetInspLogKey);
                  if (resultAssetInspHistRecList != null && resultAssetInspHistRecList.Length > 0)
                  {
                    //Assigning value to Asset Inspection Log Display Type
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogType", oAssetInspectionLog.LogType.Code);

                    //Assigning value to Asset Inspection Log Type Description
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogTypeDesc", oAssetInspectionLog.LogType.Description);

                    //Assigning value to Asset Inspection Log Date
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogDate", oAssetInspectionLog.LogFromDateTime);

                    //Assigning value to Asset Inspection "To Date"
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionToDate", oAssetInspectionLog.LogToDateTime);

                    //Assigning value to Asset Inspection Log By
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogBy", oAssetInspectionLog.LogBy);

                    //Assigning value to Asset Inspection Log Comment
                    lResult = gsAssetInspectionLogs.SetCellData(resultAssetInspHistRecList, "gcAssetInspectionLogComment", oAssetInspectionLog.Comments);
                  }
                }
              }
            }
          }
        }
      }
      return lResult;
    }

    /// <summary>
    /// Reuses the single log entry registered in SetDefaultValues, pointing it at this inspection's
    /// common key before handing it to the entry applet. The grid reloads when the applet closes.
    /// </summary>
    public Result OnAssetInspectionLogAdd()
    {
      IAssetInspection assetInspection = CompList.GetById<IAssetInspection>(m_CL_ASSETINSP);

      IAssetInspectionLog oAssetInspectionLog = (IAssetInspectionLog)CompList.GetByID(_LogEntry);

      oAssetInspectionLog.AssetInspNum.CommonInspectionKey = assetInspection.CommonInspectionKey;
      return CallChildApplet("Welririx.AssetManagement.AssetInspectionLogEntryApplet", new EventDelegate(OnAssetInspectionLogPopupClose), oAssetInspectionLog);
    }

    public Result OnAssetInspectionLogPopupClose(params object[] key)
    {
      return OnLoadAssetInspectionsLogGrid();
    }

    /// <summary>
    /// Deletes the first key in the grid's DeletedKeys inside a provider transaction and rolls back
    /// if the delete fails. The grid reloads only after a successful commit. A key that no longer
    /// loads is left alone.
    /// </summary>
    public Result OnAssetInspectionLogDelete(params object[] Keys)
    {
      Result lResult = Result.Success;
      IAssetInspectionLog assetInspectionLog = (IAssetInspectionLog)ServerApplication.NewComponent("Welririx.AssetManagement.AssetInspectionLog", null, base.CurrentUser);

      int AssetInspectionLogKey = 0;
      string controlId = GetDecoratedName("gAssetInspectionLogs");
      GridState grid = GetControlValue(controlId) as GridState;
      AssetInspectionLogKey = int.Parse(grid.DeletedKeys[0].ToString());

      assetInspectionLog.AssetInspLogKey = AssetInspectionLogKey;
      lResult = assetInspectionLog.LoadByKey();
      if (lResult.IsSuccess && lResult.Code != Result.NoDataFound.Code)
      {
        lResult = assetInspectionLog.GetProvider().BeginTransaction("DeleteLog");
        if (lResult.IsSuccess)
        {
          lResult = assetInspectionLog.Delete();
        }
        if (lResult.IsSuccess)
        {
          lResult += assetInspectionLog.GetProvider().Commit("DeleteLog");
          if (lResult.IsSuccess)
          {
            lResult += ReloadLogCollection(false);
          }
        }
        else
        {
          lResult += assetInspectionLog.GetProvider().Rollback("DeleteLog");
        }
      }

      return lResult;
    }

    /// <summary>
    /// Wraps the grid load in the params signature that EventDelegate callbacks use.
    /// </summary>
    public Result ReloadLogCollection(params object[] Val)
    {
      Result lResult = Result.Success;

      lResult = OnLoadAssetInspectionsLogGrid();

      return lResult;
    }

    /// <summary>
    /// Keys[0] must be the boxed int log key. The loaded log is passed to the entry applet, and the
    /// grid reloads when the applet closes.
    /// </summary>
    public Result OnAssetInspectionLogEdit(params object[] Keys)
    {
      Result lResult = Result.Success;
      if (Keys != null && Keys.Length > 0)
      {
        IAssetInspectionLog assetInspectionLog = (IAssetInspectionLog)ServerApplication.NewComponent("Welririx.AssetManagement.AssetInspectionLog", null, base.CurrentUser);
        assetInspectionLog.AssetInspLogKey = (int)Keys[0];
        lResult = assetInspectionLog.LoadByKey();
        if (lResult.IsSuccess)
        {
          lResult = base.CallChildApplet("Welririx.AssetManagement.AssetInspectionLogEntryApplet", new EventDelegate(ReloadLogCollection), assetInspectionLog); 
        }
      }
      return lResult;
    }

    #endregion

    #region Member Variables
    /// <summary>
    /// Starts at 1, the value the rules treat as no record, until InitView or the Next/Previous
    /// handlers set a real key. lastMeasure1 and lastMeasure2 are only saved and restored by the
    /// state methods here.
    /// </summary>
    private int inspectionKey = 1;
    private String lastMeasure1 = "feet";
    private String lastMeasure2 = "feet";

    #endregion
  }//end of AssetUpdateServiceInspApplet
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.AssetManagement.Host;

namespace Welririx.AssetManagement.Tests
{
  /// <summary>
  /// The work behind the asset types' purchase check (HasPurchasedLicenseFamily, always no): each
  /// test first shows the host's own run listing no type, then begins at the step after the check
  /// with what its yes would have given, by the test's own call, and goes on with host events.
  /// </summary>
  public class BehindTypeLicence
  {
    /// <summary>
    /// The lookup's type list holds no type, so choosing the hydrants keeps the generic search. With
    /// the entry a purchased type gets, the hydrant's search fields and grid load, its roadway
    /// distance search keeps the hydrants between the distances, and expire and activate work on
    /// the hydrant component the choice loaded.
    /// </summary>
    [Fact]
    public void LookupSearchesExpiresAndActivatesTheChosenTypesAssets()
    {
      var run = new HostSteps(
        "open Welririx.AssetManagement.AssetLookupApplet",
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect");
      run.Do<AssetLookupApplet>("the entry of the hydrant type", a =>
      {
        IAssetType type = Type(110);
        return ((DropDownBox) a.FindControl("SearchCombo_ddbAssetType")).AddItem(new DropDownItem(type.FullDisplayName, type.SearchPagePath + "/" + type.AssetType, ""));
      });
      run.Run(
        "set SearchCombo_ddbAssetType Water/WaterHydrant/110",
        "call OnAssetTypeSelect",
        "set _ctl0_uccSearchParams_ebRoadwayID RD-137",
        "set _ctl0_uccSearchParams_ebRWFrom 100",
        "set _ctl0_uccSearchParams_ebRWTo 1000",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0",
        "call OnAssetExpire",
        "set ebExpiredBy E100",
        "set ebExpiredDate 2026-01-15",
        "call OnExpireConfirmOK");
      Assert.Equal(new DateTime(2026, 1, 15), Convert.ToDateTime(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 110)["ExpireDate"]));
      run.Run(
        "set _ctl0_uccSearchParams_ebRoadwayID \"\"",
        "set _ctl0_uccSearchParams_SearchCombo_ddbStatus Expired",
        "call PerformSearch",
        "select _ctl0_uccSearchGrid_gdSearch 0 1",
        "call OnAssetActivate",
        "call OnConfirmOK");
      string host = run.Host, behind = run.Behind;
      Assert.Contains("view _ctl0_uccSearchParams /AssetManagementApplet/AssetLookup/Generic_Params.ascx", host.Substring(host.IndexOf("> call OnAssetTypeSelect")));
      Assert.Contains("view _ctl0_uccSearchParams /AssetManagementApplet/AssetLookup/Water/WaterHydrant_Params.ascx", behind);
      Assert.Contains("_gdSearch = 1 row(s)\n  [0] key=110 gcAssetKey=110 gcAssetID=FH-110", behind.Replace("\r", ""));
      Assert.Contains("[1] key=112 gcAssetKey=112 gcAssetID=FH-112 gcUnitType=DRY gcExpireDate=2021-06-30", behind);
      Assert.Null(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 110)["ExpireDate"]);
      Assert.Null(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 112)["ExpireDate"]);
    }

    /// <summary>
    /// With no type list the associate popup filters neither by type nor by status (an expired
    /// hydrant among the active assets); with the water main's child types it keeps to them, to
    /// the status chosen and to the type chosen in its drop-down.
    /// </summary>
    [Fact]
    public void AssociatePopupKeepsToItsTypesTheTypeChosenAndTheStatus()
    {
      var run = new HostSteps(
        "open Welririx.AssetManagement.AssocAssetPopupApplet 10",
        "call PerformSearch");
      run.Do<AssocAssetPopupApplet>("the water main's child types the user may edit", a =>
      {
        var types = Type(10).GetChildren().Where(t => t.HasAccess("Edit")).ToList();
        a.SaveStateValue("ASSETLIST", types);
        var control = (AssetControl) a.FindControl("acAssocAsset");
        control.AssetTypeList = string.Join(",", types.Select(t => t.AssetType));
        return control.CreateDropDownList();
      });
      run.Run(
        "call PerformSearch",
        "set ddbAssetStatus Expired",
        "call PerformSearch",
        "set acAssocAsset_ddbAssetType 14",
        "set ddbAssetStatus All",
        "call PerformSearch");
      Assert.Contains("ID=HY-601", run.Host);
      Assert.Contains("ID=WM-500", run.Host);
      string[] searches = run.Behind.Split(new[] { "> call PerformSearch" }, StringSplitOptions.None);
      Assert.Contains("gAssetPopup = 6 row(s)", searches[1]);
      Assert.DoesNotContain("HY-601", searches[1]);
      Assert.Contains("ID=HY-200", searches[1]);
      Assert.DoesNotContain("WM-500", searches[1]);
      Assert.Contains("gAssetPopup = 1 row(s)", searches[2]);
      Assert.Contains("key=7 AssetKey=7 ID=HY-601", searches[2]);
      Assert.EndsWith("gAssetPopup = 1 row(s)\n  [0] key=8 AssetKey=8 ID=WV-700 Type=Water Valve Description=Gate valve on Pine Street", searches[3].Trim().Replace("\r", ""));
    }

    /// <summary>
    /// The criteria page lists no type, so a roadway cannot be chosen; with the types listed, a
    /// roadway criterion takes its feature from the element popup and a water main criterion its
    /// unit type from the unit type popup, and both are stored with the definition.
    /// </summary>
    [Fact]
    public void SegmentDefinitionCriteriaTakeTheirTypeUnitTypeAndRoadwayFeature()
    {
      var run = new HostSteps(
        "open Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet",
        "set EBName ROAD-SEG",
        "call OnAssetTypeAdd",
        "set ddbAssetType 100",
        "call OnAssetTypeChanged",
        "call OnCancelAssetType");
      run.Do<AssetSegmentDefinitionCreateApplet>("every type in the criteria page's type list", a =>
      {
        IAssetTypeCollection all = ServerApplication.NewComponent<IAssetTypeCollection>();
        Result result = all.Load();
        IAssetTypeCollection listed = a.CompList.GetById<IAssetTypeCollection>("AssetTypeCollection");
        foreach (IAssetType type in all)
          result += listed.Add(type);
        return result;
      });
      run.Run(
        "call OnAssetTypeAdd",
        "set ddbAssetType 100",
        "call OnAssetTypeChanged",
        "set ddbRWType Element",
        "call OnFeaturePopup",
        "select sGrid 0",
        "call SelectRecord",
        "call OnSaveAssetType",
        "call OnAssetTypeAdd",
        "set ddbAssetType 10",
        "call OnAssetTypeChanged",
        "call OnUnitTypePopup@ebUnitType",
        "select sGrid 3",
        "call SelectRecord",
        "call OnSaveAssetType",
        "call OnSaveSegmentDefn",
        "open Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet 502");
      Assert.DoesNotContain("Visible=true", run.Host);
      Assert.Contains("attribute ebFeature Visible=true", run.Behind);
      string viewer = run.Behind.Substring(run.Behind.LastIndexOf("> open"));
      Assert.Contains("[0] key=503 gcAssetType=Roadway gcUnitType= gcFeatureType=Element gcFeature=CURB", viewer);
      Assert.Contains("[1] key=504 gcAssetType=Water Main gcUnitType=DI8 gcFeatureType=None", viewer);
    }

    /// <summary>
    /// The usage task lists no type, so its unit type popup asks for one; with a system and an
    /// agency type listed, each opens its own unit type popup, whose choice fills the unit type.
    /// </summary>
    [Fact]
    public void UsageTaskUnitTypePopupOfEachKindOfType()
    {
      var run = new HostSteps(
        "open Welririx.Core.BatchProcessing.TaskEditorApplet Welririx.AssetManagement.AverageMonthlyUsageTaskApplet",
        "set uccTask_ddAssetType 17",
        "call OnUnitTypePopup@uccTask_ebUnitType");
      run.Do<AverageMonthlyUsageTaskApplet>("the entries of the pump and park bench types", a =>
      {
        var list = (DropDownBox) a.FindControl(a.GetDecoratedName("ddAssetType"));
        return list.AddItem(new DropDownItem(Type(17).Description, "17", "")) + list.AddItem(new DropDownItem(Type(40).Description, "40", ""));
      });
      run.Run(
        "set uccTask_ddAssetType 17",
        "call OnUnitTypePopup@uccTask_ebUnitType",
        "select sGrid 7",
        "call SelectRecord",
        "call ClearUnitType",
        "set uccTask_ddAssetType 40",
        "call OnUnitTypePopup@uccTask_ebUnitType",
        "select sGrid 1",
        "call SelectRecord");
      Assert.Contains("message box: Select an asset type.", run.Host);
      Assert.DoesNotContain("message box", run.Behind);
      Assert.Contains("modal window /Search/GenericSearch.aspx", run.Behind);
      Assert.Contains("value uccTask_ebUnitType = HP50", run.Behind);
      Assert.Contains("modal window /AssetManagementApplet/AgencyDefined/AgencyUnitTypePopup.aspx", run.Behind);
      Assert.EndsWith("value uccTask_ebUnitType = BENCH-M", run.Behind.Trim());
    }

    /// <summary>
    /// The network browser finds no type of its node in an empty type table and stops; with the
    /// table its load builds, a node shows its up and downstream mains, the water family's up and
    /// downstream group actions are hidden (so refused), a main zooms to its viewer, and the group
    /// actions hand on the mains of their direction.
    /// </summary>
    [Fact]
    public void NetworkBrowserShowsTheMainsOfANodeAndActsOnThem()
    {
      var run = new HostSteps(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 6",
        "call OnExpandNodeRule 6",
        "close");
      run.Open<AssetNetworkBrowserApplet>("HY-600's browser with the types in its type table", new object[] { 6 }, TypeTable);
      run.Run(
        "call OnExpandNodeRule 6",
        "call RuleInspForUS",
        "call OnZoomMainRule 136",
        "close",
        "close");
      run.Open<AssetNetworkBrowserApplet>("MH-546's browser with the types in its type table", new object[] { 546 }, TypeTable);
      run.Run(
        "call OnExpandNodeRule 546",
        "call RuleInspForDS",
        "close",
        "call RuleGPForUS");
      Assert.Contains("error box: NullReferenceException", run.Host);
      Assert.DoesNotContain("populate", run.Host);
      string behind = run.Behind.Replace("\r", "");
      Assert.Contains("action button btnAction shown, command ActionGIUpstream hidden", behind);
      Assert.Contains("populate 6 with 4 connection(s): down 135 \"HY-600 to WV-700\" - 8, down 136 \"HY-600 to WV-700 (line B)\" - 8", behind);
      Assert.Contains("> call RuleInspForUS\nresult: Error 1: The window offers no command RuleInspForUS", behind);
      Assert.Contains("value ebAssetDesc = Parallel main on Maple from HY-600 to WV-700", behind);
      Assert.Contains("populate 546 with 2 connection(s): down 549 \"MH-546 to MH-547\" - 547, up 548 \"MH-545 to MH-546\" - 545", behind);
      Assert.Contains("modal window /AssetManagementApplet/CreateGroupInspection.aspx \"Create Group Inspection\"", behind);
      Assert.Contains("gAssets = 1 row(s)\n  [0] key=549 AssetKey=549 ID=TS-549", behind);
      Assert.EndsWith("window /WorkManagement/GroupProjectCreator.aspx\nvalue ebActivity = \nvalue gAssets = 1 row(s)\n  [0] key=548 AssetKey=548 ID=TS-548", behind.Trim());
    }

    /// <summary>Before a node shows its mains the browser knows no main type: a group inspection asked for creates nothing.</summary>
    [Fact]
    public void NetworkBrowserWithNoMainShownOpensNoGroupInspection()
    {
      var run = new HostSteps(
        "open Welririx.AssetManagement.AssetNetworkBrowserApplet 546",
        "close");
      run.Open<AssetNetworkBrowserApplet>("MH-546's browser with the types in its type table", new object[] { 546 }, TypeTable);
      run.Run("call RuleInspForDS");
      Assert.EndsWith("> call RuleInspForDS\nresult: Information", run.Behind.Replace("\r", "").Trim());
    }

    /// <summary>Hydrant FH-112 associated with reservoir RES-93: the hydrant's asset takes the reservoir as its parent.</summary>
    [Fact]
    public void HydrantIsAssociatedWithAReservoir()
    {
      string output = HostRun.Script(
        "open Welririx.AssetManagement.AssetViewerApplet 93",
        "call Rule_swpAssocAssets@TPViewer tpAssocAssets",
        "call OnAssocAssetsAdd",
        "set ebID FH-112",
        "call PerformSearch",
        "select gAssetPopup 0",
        "call Rule_SelectInGrid");
      Assert.DoesNotContain("error box", output);
      Assert.Contains("[0] key=112 gcAssetType=Fire Hydrant gcFromType= gcFromID=FH-112", output);
      Assert.Equal(93, Converter.CastToInt(Welririx.Core.Data.DataStore.Find("Asset", "AssetKey", 112)["ParentAsset"]));
    }

    /// <summary>Gives the network browser the type table its InitialLoad builds of the purchased types: here every type.</summary>
    static void TypeTable(AssetNetworkBrowserApplet browser)
    {
      IAssetList list = ServerApplication.Resolve<IAssetList>();
      list.ListId = "AllAssets";
      var table = new System.Collections.Hashtable();
      foreach (IAssetType type in list.CreateAssetTypeList())
        table[type.AssetType.ToString()] = new NetworkBrowserNode { Icon = type.BrowserNode.TreeIcon, AssetType = type.AssetType.ToString(), ID = type.FullDisplayName };
      browser.SaveStateValue("_NodeDetailList", table);
    }

    static IAssetType Type(int code)
    {
      IAssetType type = ServerApplication.NewComponent<IAssetType>();
      type.AssetType = code;
      type.LoadByKey();
      return type;
    }

    /// <summary>
    /// The host's program, as HostRun drives it, with the test's own calls between its events:
    /// each runs on an open applet as a request of its own, and what it sent back is printed.
    /// </summary>
    sealed class HostSteps
    {
      const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
      readonly StringWriter m_Output = new StringWriter();
      readonly Program m_Program;
      readonly AppletSession m_Session;

      public HostSteps(params string[] lines)
      {
        m_Program = new Program(HostRun.Root, new string[0], m_Output);
        m_Session = (AppletSession) typeof(Program).GetField("m_Session", Hidden).GetValue(m_Program);
        Run(lines);
      }

      public HostSteps Run(params string[] lines)
      {
        foreach (string line in lines)
          m_Program.Execute(line);
        return this;
      }

      /// <summary>The test's call on the newest open applet of the type.</summary>
      public HostSteps Do<T>(string what, Func<T, Result> call) where T : VisualApplet
      {
        var applets = (System.Collections.Generic.List<VisualApplet>) typeof(AppletSession).GetField("m_Applets", Hidden).GetValue(m_Session);
        T applet = applets.OfType<T>().Last();
        return Request(what, applet, () => call(applet));
      }

      /// <summary>Opens an applet as the host's open does, giving it state values before its page loads.</summary>
      public HostSteps Open<T>(string what, object[] args, Action<T> beforeLoad) where T : VisualApplet
      {
        MethodInfo start = typeof(AppletSession).GetMethod("Start", Hidden);
        return Request(what, null, () =>
        {
          var result = (Result) start.Invoke(m_Session, new object[] { typeof(T).FullName, null, null, args, null, null });
          beforeLoad((T) m_Session.Current);
          return result;
        });
      }

      HostSteps Request(string what, VisualApplet target, Func<Result> body)
      {
        MethodInfo request = typeof(AppletSession).GetMethod("Event", Hidden);
        m_Output.WriteLine("> (test) " + what);
        m_Output.WriteLine("result: " + request.Invoke(m_Session, new object[] { target, body }));
        foreach (string s in m_Session.TakeSent())
          m_Output.WriteLine(s);
        return this;
      }

      /// <summary>What the host printed before the test's first call, and from it on.</summary>
      public string Host { get { return m_Output.ToString().Substring(0, m_Output.ToString().IndexOf("> (test)")); } }
      public string Behind { get { return m_Output.ToString().Substring(m_Output.ToString().IndexOf("> (test)")); } }
    }
  }
}

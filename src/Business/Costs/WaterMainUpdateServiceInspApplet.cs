using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
  /// <summary>
  /// The update viewer of the service inspections of water mains (asset type 10): the inspection
  /// and its index history as components, and the water main's pages and components.
  /// </summary>
  public class WaterMainUpdateServiceInspApplet : AssetUpdateServiceInspApplet
  {
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspection", m_CL_SERVINSP);
      CompList.Add("Welririx.AssetManagement.AssetIndexHistoryCollection", m_CL_SERVINSPNDXHIST);
      return result;
    }

    /// <summary>The inspection's own view, swapped into the viewer's container.</summary>
    protected override string PageUrl
    {
      get { return PagePath + "/Inspections/WaterMainUpdateServiceInsp.ascx"; }
    }

    protected override string m_PAGE_UPDATESERVINSPNAME { get { return "WaterMainUpdateServiceInsp"; } }
    protected override string m_InspTypeAccessGroupPath { get { return "AssetManagement/Inspections/10/"; } }
    protected override string m_MON_INDXHIST { get { return "Welririx.AssetManagement.AssetIndexHistory"; } }
    protected override string m_MON_SERVINSPTYPEDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionTypeDetail"; } }
    protected override string m_APP_CREATEOBS { get { return "Welririx.AssetManagement.Water.WaterMainCreateServiceInspObsApplet"; } }
    protected override string m_APP_INFOBUTTON { get { return "Welririx.AssetManagement.Water.WaterMainOpenInstructionApplet"; } }
  }
}

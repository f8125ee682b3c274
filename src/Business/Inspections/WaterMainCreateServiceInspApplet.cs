/*
 * Configures the shared service-inspection creation applet for water mains. It fixes asset type
 * code 10 and the display name. It points the applet at the water main's own page, access-group
 * path and follow-up applets, and names the component classes the base applet works with. Every
 * member here overrides a base member, so the base applet's logic runs unchanged with these
 * values. The only step of its own is in SetDefaultValues, which adds four component registrations
 * after the base defaults.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Water
{
  /// <summary>
  /// The creation of service inspections of water mains (asset type 10): the inspection, its
  /// type, observation and index history as components, and the water main's pages and classes.
  /// </summary>
  public class WaterMainCreateServiceInspApplet : AssetCreateServiceInspApplet
  {
    /// <summary>
    /// Runs the base defaults first and then adds four entries to CompList, each keyed by a full
    /// component class name. Two of those keys repeat the m_MON_SERVINSP and m_MON_SERVINSPOBS
    /// strings as separate literals, so renaming either component means changing both places.
    /// </summary>
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspection", m_CL_SERVINSP);
      CompList.Add("Welririx.AssetManagement.ServiceInspectionType", m_CL_SERVINSPTYPE);
      CompList.Add("Welririx.AssetManagement.ServiceInspectionObservation", m_CL_SERVINSPOBS);
      CompList.Add("Welririx.AssetManagement.AssetIndexHistoryCollection", m_CL_NDXHISTCOL);
      return result;
    }

    /// <summary>
    /// Must agree with the "10/" at the end of m_InspTypeAccessGroupPath, which is a separate
    /// literal and is not built from this value.
    /// </summary>
    protected override int m_ASSETTYPECODE { get { return 10; } }
    protected override string m_ASSETNAME { get { return "Water Main"; } }
    /// <summary>
    /// Built from the base PagePath on every read, so a change to PagePath moves this page with it.
    /// m_PAGE_CREATESERVINSPNAME is the same page's file name without its extension.
    /// </summary>
    protected override string m_PAGE_CREATESERVINSP { get { return PagePath + "/Inspections/WaterMainCreateServiceInsp.aspx"; } }
    protected override string m_PAGE_CREATESERVINSPNAME { get { return "WaterMainCreateServiceInsp"; } }
    protected override string m_InspTypeAccessGroupPath { get { return "AssetManagement/Inspections/10/"; } }
    protected override string m_MON_SERVINSP { get { return "Welririx.AssetManagement.ServiceInspection"; } }
    protected override string m_MON_SERVINSPTYPE { get { return "Welririx.AssetManagement.ServiceInspectionType"; } }
    protected override string m_MON_SERVINSPTYPEDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionTypeDetail"; } }
    protected override string m_MON_INDXHIST { get { return "Welririx.AssetManagement.AssetIndexHistory"; } }
    protected override string m_MON_SERVINSPTYPEOBS { get { return "Welririx.AssetManagement.ObservationDefinition"; } }
    protected override string m_MON_SERVINSPTYPESEV { get { return "Welririx.AssetManagement.ObservationSeverityDegree"; } }
    protected override string m_MON_SERVINSPOBS { get { return "Welririx.AssetManagement.ServiceInspectionObservation"; } }
    protected override string m_MON_SAMPLEUNIT { get { return "Welririx.AssetManagement.ServiceInspectionSampleUnit"; } }
    /// <summary>
    /// These applet names are full type names held as strings, so the compiler does not check them.
    /// Renaming any of the Water applets requires updating the matching string here.
    /// </summary>
    protected override string m_APP_INFOVIEWER { get { return "Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet"; } }
    protected override string m_APP_INFOBUTTON { get { return "Welririx.AssetManagement.Water.WaterMainOpenInstructionApplet"; } }
    protected override string m_MON_SERVINSPOBSPOS { get { return "Welririx.AssetManagement.InspectionObservationPosition"; } }
    protected override string m_APP_OBSSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainObsSearchApplet"; } }
    protected override string m_APP_COMPTYPESEARCH { get { return "Welririx.AssetManagement.Water.WaterMainCompTypeSearchApplet"; } }
    protected override string m_APP_SEVERSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainObsSeveritySearchApplet"; } }
    protected override string m_APP_INSPOBSPOSSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainInspObsPosSearchApplet"; } }
  }
}

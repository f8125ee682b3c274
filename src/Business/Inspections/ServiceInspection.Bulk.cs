using System;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The header fields of a service inspection that the bulk update window's info tabs show and
  /// set on every selected inspection: who started it, its crew, plan and problem, and when it
  /// started and expires.
  /// </summary>
  public partial class ServiceInspection
  {
    public string InitiatedBy { get { return Text("InitiatedBy"); } set { SetValue("InitiatedBy", value); } }
    public DateTime ExpireDateTime { get { return Date("ExpireDateTime"); } set { SetValue("ExpireDateTime", value); } }
    public DateTime StartDateTime { get { return Date("StartDateTime"); } set { SetValue("StartDateTime", value); } }
    public string Crew { get { return Text("Crew"); } set { SetValue("Crew", value); } }
    public string CrewLeader { get { return Text("CrewLeader"); } set { SetValue("CrewLeader", value); } }
    public string Project { get { return Text("Project"); } set { SetValue("Project", value); } }
    public string Source { get { return Text("Source"); } set { SetValue("Source", value); } }
    public string ReferenceNumber { get { return Text("ReferenceNumber"); } set { SetValue("ReferenceNumber", value); } }
    public string PlanKey { get { return Text("PlanKey"); } set { SetValue("PlanKey", value); } }
    public string Priority { get { return Text("Priority"); } set { SetValue("Priority", value); } }
    public string Problem { get { return Text("Problem"); } set { SetValue("Problem", value); } }
    public string CompletedBy { get { return Text("CompletedBy"); } set { SetValue("CompletedBy", value); } }
    public string Weather { get { return Text("Weather"); } set { SetValue("Weather", value); } }
    public string MediaNumber { get { return Text("MediaNumber"); } set { SetValue("MediaNumber", value); } }
    public string PreClean { get { return Text("PreClean"); } set { SetValue("PreClean", value); } }
  }
}

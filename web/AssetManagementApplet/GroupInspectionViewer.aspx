<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebGroupInspection" Bind="GroupInspection.GroupInspectionKey" runat="server" />
<wx:Grid id="gInspections" Bind="GroupInspection.Inspections" KeyField="InspectionNumber" runat="server">
  <wx:GridColumn id="gcAsset" Bind="Asset.ID" runat="server" />
  <wx:GridColumn id="gcInspectionType" Bind="InspectionType.InspectionType" runat="server" />
  <wx:GridColumn id="gcScheduled" Bind="InitiatedDateTime" runat="server" />
</wx:Grid>

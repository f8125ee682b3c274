<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="Grid1" Bind="ServiceInsp.Observations" KeyField="ObservationKey" runat="server">
  <wx:GridColumn id="gridObs" Bind="ObservationDefinition.ObservationCode" runat="server" />
  <wx:GridColumn id="gridDegree" Bind="ObservationSeverity.ObservationSeverity" runat="server" />
  <wx:GridColumn id="gridComment" Bind="Comments" runat="server" />
</wx:Grid>
<wx:Button id="btnNewObservation" Command="NewItemOnGrid" runat="server" />
<wx:Button id="btnUpdateObservation" Command="UpdateItemOnGrid" runat="server" />

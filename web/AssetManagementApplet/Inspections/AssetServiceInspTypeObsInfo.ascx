<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="grdObservations" Bind="InspTypeObs" KeyField="ObservationDefinitionKey" runat="server">
  <wx:GridColumn id="gcObsCode" Bind="ObservationCode" runat="server" />
  <wx:GridColumn id="gcObsDescription" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnOnAddObservation" Command="OnAddObservation" runat="server" />
<wx:Button id="btnOnUpdateObservation" Command="OnUpdateObservation" runat="server" />

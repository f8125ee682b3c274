<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetCreateServiceObservation" %>
<wx:Grid id="Grid1" Bind="ServiceInsp.Observations" KeyField="ObservationKey" runat="server">
  <wx:GridColumn id="gridObs" Bind="ObservationDefinition.ObservationCode" runat="server" />
  <wx:GridColumn id="gridDegree" Bind="ObservationSeverity.ObservationSeverity" runat="server" />
  <wx:GridColumn id="gridComment" Bind="Comments" runat="server" />
</wx:Grid>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="button2" Command="NewItemOnGrid" runat="server" />
  <wx:Button id="btnUpdateObservation" Command="UpdateItemOnGrid" runat="server" />
  <wx:Button id="previous2Button" Command="Pre2Button" runat="server" />
  <wx:Button id="next2Button" Command="OnFinishButton" runat="server" />
</wx:NavigationBar>

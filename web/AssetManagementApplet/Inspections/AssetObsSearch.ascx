<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetObsSearch" %>
<wx:EditBox id="SearchEdit_ebObsCode" Bind="ObservationCode" Format="Text" runat="server" />
<wx:EditBox id="SearchEdit_ebObsDesc" Bind="Description" Format="Text" runat="server" />
<wx:Grid id="gObservations" KeyColumn="gcObsKey" runat="server">
  <wx:GridColumn id="gcObsKey" Bind="ObservationDefinitionKey" runat="server" />
  <wx:GridColumn id="gcObsCode" Bind="ObservationCode" runat="server" />
  <wx:GridColumn id="gcObsDesc" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetObsSeveritySearch" %>
<wx:EditBox id="SearchEdit_ebSevCode" Bind="ObservationSeverity" Format="Text" runat="server" />
<wx:EditBox id="SearchEdit_ebSevDesc" Bind="Description" Format="Text" runat="server" />
<wx:Grid id="gSeverites" KeyColumn="gcSevKey" runat="server">
  <wx:GridColumn id="gcSevKey" Bind="ObservationSeverityKey" runat="server" />
  <wx:GridColumn id="gcSevCode" Bind="ObservationSeverity" runat="server" />
  <wx:GridColumn id="gcSevDesc" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetInspObsPosSearch" %>
<wx:EditBox id="SearchEdit_ebPosCode" Bind="Code" Format="Text" runat="server" />
<wx:EditBox id="SearchEdit_ebPosDesc" Bind="Description" Format="Text" runat="server" />
<wx:CheckBox id="cbEffectiveOnly" runat="server" />
<wx:Grid id="gObsPositions" KeyColumn="gridPosCode" runat="server">
  <wx:GridColumn id="gridPosCode" Bind="Code" runat="server" />
  <wx:GridColumn id="gridPosDesc" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />

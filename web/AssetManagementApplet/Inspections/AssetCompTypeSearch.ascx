<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetCompTypeSearch" %>
<wx:EditBox id="SearchEdit_ebCompCode" Bind="Code" Format="Text" runat="server" />
<wx:EditBox id="SearchEdit_ebCompDesc" Bind="Description" Format="Text" runat="server" />
<wx:Grid id="gComponents" KeyColumn="CODE" runat="server">
  <wx:GridColumn id="CODE" Bind="Code" runat="server" />
  <wx:GridColumn id="DESCRIPTION" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />

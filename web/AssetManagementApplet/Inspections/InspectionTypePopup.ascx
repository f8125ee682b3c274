<%@ Control Language="c#" Inherits="Welririx.AssetManagement.InspectionTypePopup" %>
<wx:EditBox id="SearchEdit_ebInspectionType" Bind="InspectionType" Format="Text" runat="server" />
<wx:EditBox id="SearchEdit_ebDescription" Bind="Description" Format="Text" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="INSPTYPEKEY" runat="server">
  <wx:GridColumn id="INSPTYPEKEY" Bind="InspectionTypeKey" runat="server" />
  <wx:GridColumn id="INSPTYPE" Bind="InspectionType" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />

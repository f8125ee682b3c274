<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetInspectionsPage" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:EditBox id="ebInspectionKey" Format="Integer" runat="server" />
<wx:SearchRange id="srInspectionCompletedDate" runat="server" />
<wx:EditBox id="ebInspectionType" Format="Text" runat="server" />
<wx:Button id="button3" Command="OnInspectionTypePopupOpen" runat="server" />
<wx:Button id="button1" Command="OnInspectionSearch" runat="server" />
<wx:Grid id="gdSearch" KeyField="gcInspectionKey" runat="server">
  <wx:GridColumn id="gcInspectionKey" ZoomRule="OnZoomRule_InspectionActivityAction" ZoomColumn="gcInspectionKey" runat="server" />
  <wx:GridColumn id="gcInspectionType" runat="server" />
  <wx:GridColumn id="gcCompletedDate" runat="server" />
</wx:Grid>

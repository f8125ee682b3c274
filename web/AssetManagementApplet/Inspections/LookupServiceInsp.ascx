<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Water.WaterMainLookupServiceInspApplet" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:EditBox id="ebInspectionType" Moniker="ServiceInspection.InspectionType.InspectionType" Format="Text" runat="server" />
<wx:EditBox id="ebAssetID" Moniker="ServiceInspection.Asset.ID" Format="Text" runat="server" />
<wx:DropDownBox id="ddbInitiated" runat="server">
  <wx:DropDownItem Text="" Value="" />
  <wx:DropDownItem Text="Yes" Value="YES" />
  <wx:DropDownItem Text="No" Value="NO" />
</wx:DropDownBox>
<wx:DropDownBox id="ddbCompleted" runat="server">
  <wx:DropDownItem Text="" Value="" />
  <wx:DropDownItem Text="Yes" Value="YES" />
  <wx:DropDownItem Text="No" Value="NO" />
</wx:DropDownBox>
<wx:Grid id="gLookupInsp" KeyField="ServiceInspection.InspectionNumber" MultiSelect="true" runat="server">
  <wx:GridColumn id="ServiceInspection.InspectionNumber" Moniker="ServiceInspection.InspectionNumber" runat="server" />
  <wx:GridColumn id="ServiceInspection.InspectionType.InspectionType" Moniker="ServiceInspection.InspectionType.InspectionType" runat="server" />
  <wx:GridColumn id="ServiceInspection.Asset.ID" Moniker="ServiceInspection.Asset.ID" runat="server" />
  <wx:GridColumn id="ServiceInspection.CompletedDateTime" Moniker="ServiceInspection.CompletedDateTime" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnDelete" Command="OnDeleteInspections" runat="server" />
<wx:Button id="btnBulkUpdate" Command="OnBulkUpdateInspections" runat="server" />
<wx:Button id="btnOnSelect" Command="OnSelect" runat="server" />

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkWaterValve_Params" %>
<wx:EditBox id="SearchEdit_ValveID" Moniker="ParkWaterValve.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkWaterValve.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="ParkWaterValve.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkWaterValve.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkWaterValve.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkWaterValve.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkWaterValve.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkWaterValve.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNumber" Moniker="ParkWaterValve.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

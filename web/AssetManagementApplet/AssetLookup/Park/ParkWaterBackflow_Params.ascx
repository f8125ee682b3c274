<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkWaterBackflow_Params" %>
<wx:EditBox id="SearchEdit_BackflowID" Moniker="ParkWaterBackflow.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkWaterBackflow.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BackflowType" Moniker="ParkWaterBackflow.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkWaterBackflow.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkWaterBackflow.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkWaterBackflow.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkWaterBackflow.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkWaterBackflow.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkWaterBackflow.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

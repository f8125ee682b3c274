<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Park_Params" %>
<wx:EditBox id="SearchEdit_ParkID" Moniker="Park.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="Park.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_ParkType" Moniker="Park.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="Park.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="Park.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="Park.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="Park.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="Park.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="Park.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

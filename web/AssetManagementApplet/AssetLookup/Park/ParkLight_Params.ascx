<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkLight_Params" %>
<wx:EditBox id="SearchEdit_LightID" Moniker="ParkLight.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkLight.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="ParkLight.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkLight.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkLight.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_PoleClass" Moniker="ParkLight.PoleClass" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkLight.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkLight.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkLight.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkLight.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkLight.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_Contractor" Moniker="ParkLight.Asset.Contractor" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

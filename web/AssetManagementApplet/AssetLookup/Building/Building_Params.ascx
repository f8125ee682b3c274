<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Building_Params" %>
<wx:EditBox id="SearchEdit_SubArea" Moniker="Building.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="Building.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_BuildingID" Moniker="Building.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="Building.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BuildingType" Moniker="Building.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="Building.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="Building.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="Building.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="Building.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

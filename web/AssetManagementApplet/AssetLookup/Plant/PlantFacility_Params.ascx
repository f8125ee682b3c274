<%@ Control Language="c#" Inherits="Welririx.AssetManagement.PlantFacility_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="PlantFacility.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="PlantFacility.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="PlantFacility.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="PlantFacility.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="PlantFacility.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="PlantFacility.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="PlantFacility.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="PlantFacility.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="PlantFacility.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

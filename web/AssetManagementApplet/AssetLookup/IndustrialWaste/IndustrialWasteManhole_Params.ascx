<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteManhole_Params" %>
<wx:EditBox id="SearchEdit_ManholeID" Moniker="IndustrialWasteManhole.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteManhole.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="IndustrialWasteManhole.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteManhole.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteManhole.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteManhole.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteManhole.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteManhole.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNumber" Moniker="IndustrialWasteManhole.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

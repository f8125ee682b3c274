<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteServiceLine_Params" %>
<wx:EditBox id="SearchEdit_ServiceLineID" Moniker="IndustrialWasteServiceLine.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteServiceLine.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_ServiceLineType" Moniker="IndustrialWasteServiceLine.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_PipeType" Moniker="IndustrialWasteServiceLine.PipeType" runat="server" />
<wx:EditBox id="SearchEdit_ServiceType" Moniker="IndustrialWasteServiceLine.ServiceType" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteServiceLine.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteServiceLine.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteServiceLine.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteServiceLine.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteServiceLine.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteServiceLine.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

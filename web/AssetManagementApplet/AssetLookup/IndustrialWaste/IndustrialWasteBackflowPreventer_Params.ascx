<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteBackflowPreventer_Params" %>
<wx:EditBox id="SearchEdit_BackflowID" Moniker="IndustrialWasteBackflowPreventer.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteBackflowPreventer.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BackflowType" Moniker="IndustrialWasteBackflowPreventer.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteBackflowPreventer.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteBackflowPreventer.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteBackflowPreventer.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteBackflowPreventer.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteBackflowPreventer.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteBackflowPreventer.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

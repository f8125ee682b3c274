<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteMain_Params" %>
<wx:EditBox id="SearchEdit_MainTypeFrom" Moniker="IndustrialWasteMain.Asset.UnitIDType.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetFrom" Moniker="IndustrialWasteMain.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_MainTypeTo" Moniker="IndustrialWasteMain.Asset.UnitID2Type.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetTo" Moniker="IndustrialWasteMain.Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ParLineNo" Moniker="IndustrialWasteMain.Asset.ParallelLineNumber" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteMain.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MainType" Moniker="IndustrialWasteMain.MainType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteMain.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteMain.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteMain.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteMain.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteMain.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteMain.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormMain_Params" %>
<wx:EditBox id="SearchEdit_MainTypeFrom" Moniker="StormMain.Asset.UnitIDType.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetFrom" Moniker="StormMain.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_MainTypeTo" Moniker="StormMain.Asset.UnitID2Type.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetTo" Moniker="StormMain.Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ParLineNo" Moniker="StormMain.Asset.ParallelLineNumber" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormMain.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MainType" Moniker="StormMain.MainType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormMain.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormMain.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormMain.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormMain.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormMain.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormMain.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

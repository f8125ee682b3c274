<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterMain_Params" %>
<wx:EditBox id="SearchEdit_MainTypeTo" Moniker="WaterMain.Asset.UnitID2Type.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetTo" Moniker="WaterMain.Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ParLineNo" Moniker="WaterMain.Asset.ParallelLineNumber" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterMain.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MainType" Moniker="WaterMain.MainType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterMain.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterMain.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterMain.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterMain.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterMain.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterMain.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_MainTypeFrom" Moniker="WaterMain.Asset.UnitIDType.Description" runat="server" />
<wx:EditBox id="SearchEdit_MainAssetFrom" Moniker="WaterMain.Asset.ID" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

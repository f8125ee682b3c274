<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormStorageBasin_Params" %>
<wx:EditBox id="SearchEdit_StorageBasinID" Moniker="StormStorageBasin.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormStorageBasin.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_StorageBasinType" Moniker="StormStorageBasin.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormStorageBasin.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormStorageBasin.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormStorageBasin.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormStorageBasin.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormStorageBasin.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormStorageBasin.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkSign_Params" %>
<wx:EditBox id="SearchEdit_SignID" Moniker="ParkSign.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkSign.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SignType" Moniker="ParkSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkSign.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkSign.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="ParkSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkSign.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkSign.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkSign.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkSign.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_SupportID" Moniker="ParkSign.SupportID" runat="server" />
<wx:EditBox id="SearchEdit_IlluminationType" Moniker="ParkSign.IlluminationType" runat="server" />
<wx:EditBox id="SearchEdit_BulbType" Moniker="ParkSign.BulbType" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkSign.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

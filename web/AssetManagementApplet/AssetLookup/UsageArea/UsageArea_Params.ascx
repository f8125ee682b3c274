<%@ Control Language="c#" Inherits="Welririx.AssetManagement.UsageArea_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="UsageArea.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="UsageArea.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="UsageArea.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="UsageArea.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="UsageArea.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="UsageArea.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="UsageArea.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="UsageArea.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="UsageArea.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

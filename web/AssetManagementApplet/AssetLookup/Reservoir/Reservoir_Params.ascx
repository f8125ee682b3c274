<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Reservoir_Params" %>
<wx:EditBox id="SearchEdit_ID" Moniker="Reservoir.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="Reservoir.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_Type" Moniker="Reservoir.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="Reservoir.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="Reservoir.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="Reservoir.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="Reservoir.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="Reservoir.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="Reservoir.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

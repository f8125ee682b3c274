<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ReservoirEmbankment_Params" %>
<wx:EditBox id="SearchEdit_EmbankmentID" Moniker="ReservoirEmbankment.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ReservoirEmbankment.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_EmbankmentType" Moniker="ReservoirEmbankment.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ReservoirEmbankment.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ReservoirEmbankment.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ReservoirEmbankment.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ReservoirEmbankment.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ReservoirEmbankment.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ReservoirEmbankment.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

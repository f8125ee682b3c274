<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ReservoirSpillway_Params" %>
<wx:EditBox id="SearchEdit_SpillwayID" Moniker="ReservoirSpillway.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ReservoirSpillway.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SpillwayType" Moniker="ReservoirSpillway.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ReservoirSpillway.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ReservoirSpillway.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ReservoirSpillway.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ReservoirSpillway.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ReservoirSpillway.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ReservoirSpillway.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkStormInlet_Params" %>
<wx:EditBox id="SearchEdit_InletID" Moniker="ParkStormInlet.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkStormInlet.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_InletType" Moniker="ParkStormInlet.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkStormInlet.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkStormInlet.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkStormInlet.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkStormInlet.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkStormInlet.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkStormInlet.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormLiftStation_Params" %>
<wx:EditBox id="SearchEdit_LiftStationID" Moniker="StormLiftStation.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormLiftStation.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_LiftStationType" Moniker="StormLiftStation.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormLiftStation.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormLiftStation.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormLiftStation.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormLiftStation.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormLiftStation.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormLiftStation.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

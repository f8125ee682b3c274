<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormValve_Params" %>
<wx:EditBox id="SearchEdit_ValveID" Moniker="StormValve.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormValve.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StormValve.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormValve.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormValve.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormValve.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormValve.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormValve.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNumber" Moniker="StormValve.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

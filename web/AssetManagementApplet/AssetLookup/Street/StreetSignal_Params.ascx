<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetSignal_Params" %>
<wx:EditBox id="SearchEdit_SignalID" Moniker="StreetSignal.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetSignal.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetSignal.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetSignal.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetSignal.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_CabinetConstruction" Moniker="StreetSignal.CabinetConstruction" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetSignal.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetSignal.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetSignal.Asset.Location" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

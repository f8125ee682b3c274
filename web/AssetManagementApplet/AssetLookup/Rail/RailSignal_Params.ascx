<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailSignal_Params" %>
<wx:EditBox id="SearchEdit_SignalID" Moniker="RailSignal.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailSignal.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="RailSignal.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailSignal.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailSignal.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_CabinetConstruction" Moniker="RailSignal.CabinetConstruction" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailSignal.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailSignal.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailSignal.Asset.Location" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

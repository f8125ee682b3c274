<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterHydrant_Params" %>
<wx:EditBox id="SearchEdit_ID" Moniker="WaterHydrant.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="WaterHydrant.Asset.UnitType" runat="server" />
<wx:EditBox id="ebRoadwayID" HasPopupButton="true" PopupRule="OnRoadwayPopup" runat="server" />
<wx:EditBox id="ebRWFrom" Format="Number" runat="server" />
<wx:DropDownBox id="ddbFromUom" DefaultValue="1" runat="server">
  <wx:DropDownItem Text="Feet" Value="1" />
</wx:DropDownBox>
<wx:EditBox id="ebRWTo" Format="Number" runat="server" />
<wx:DropDownBox id="ddbToUom" DefaultValue="1" runat="server">
  <wx:DropDownItem Text="Feet" Value="1" />
</wx:DropDownBox>
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

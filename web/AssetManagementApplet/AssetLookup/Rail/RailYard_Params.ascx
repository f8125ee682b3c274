<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailYard_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="RailYard.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailYard.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="RailYard.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailYard.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailYard.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailYard.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailYard.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailYard.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailYard.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

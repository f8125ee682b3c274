<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailCrossing_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="RailCrossing.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailCrossing.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="RailCrossing.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailCrossing.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailCrossing.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailCrossing.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailCrossing.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailCrossing.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailCrossing.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

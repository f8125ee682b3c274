<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailStation_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="RailStation.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailStation.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="RailStation.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailStation.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailStation.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailStation.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailStation.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailStation.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailStation.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

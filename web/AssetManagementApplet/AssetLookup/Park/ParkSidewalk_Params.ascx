<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkSidewalk_Params" %>
<wx:EditBox id="SearchEdit_StreetID" Moniker="ParkSidewalk.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkSidewalk.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="ParkSidewalk.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkSidewalk.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkSidewalk.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkSidewalk.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkSidewalk.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkSidewalk.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkSidewalk.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetSidewalk_Params" %>
<wx:EditBox id="SearchEdit_StreetID" Moniker="StreetSidewalk.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetSidewalk.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetSidewalk.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetSidewalk.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetSidewalk.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetSidewalk.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetSidewalk.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetSidewalk.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetSidewalk.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

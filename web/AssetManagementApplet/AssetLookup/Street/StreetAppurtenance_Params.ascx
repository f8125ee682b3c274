<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetAppurtenance_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="StreetAppurtenance.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetAppurtenance.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="StreetAppurtenance.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetAppurtenance.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetAppurtenance.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetAppurtenance.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetAppurtenance.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetAppurtenance.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetAppurtenance.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

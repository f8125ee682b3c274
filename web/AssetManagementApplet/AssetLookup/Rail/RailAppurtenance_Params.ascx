<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailAppurtenance_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="RailAppurtenance.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailAppurtenance.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="RailAppurtenance.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailAppurtenance.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailAppurtenance.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailAppurtenance.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailAppurtenance.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailAppurtenance.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailAppurtenance.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

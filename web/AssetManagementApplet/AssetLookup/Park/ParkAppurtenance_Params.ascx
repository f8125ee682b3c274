<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkAppurtenance_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="ParkAppurtenance.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkAppurtenance.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="ParkAppurtenance.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkAppurtenance.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkAppurtenance.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkAppurtenance.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkAppurtenance.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkAppurtenance.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkAppurtenance.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormManhole_Params" %>
<wx:EditBox id="SearchEdit_ID" Moniker="StormManhole.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormManhole.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_Type" Moniker="StormManhole.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormManhole.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormManhole.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormManhole.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormManhole.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormManhole.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormManhole.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

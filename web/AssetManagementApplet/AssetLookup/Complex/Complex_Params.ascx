<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Complex_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="Complex.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="Complex.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="Complex.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="Complex.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="Complex.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="Complex.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="Complex.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="Complex.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="Complex.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

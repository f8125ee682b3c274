<%@ Control Language="c#" Inherits="Welririx.AssetManagement.SewerBackflowPreventer_Params" %>
<wx:EditBox id="SearchEdit_BackflowID" Moniker="SewerBackflowPreventer.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="SewerBackflowPreventer.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BackflowType" Moniker="SewerBackflowPreventer.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="SewerBackflowPreventer.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="SewerBackflowPreventer.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="SewerBackflowPreventer.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="SewerBackflowPreventer.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="SewerBackflowPreventer.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="SewerBackflowPreventer.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

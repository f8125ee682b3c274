<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormBackflowPreventer_Params" %>
<wx:EditBox id="SearchEdit_BackflowID" Moniker="StormBackflowPreventer.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormBackflowPreventer.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BackflowType" Moniker="StormBackflowPreventer.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormBackflowPreventer.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormBackflowPreventer.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormBackflowPreventer.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormBackflowPreventer.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormBackflowPreventer.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormBackflowPreventer.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

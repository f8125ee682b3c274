<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterBackflowPreventer_Params" %>
<wx:EditBox id="SearchEdit_Description" Moniker="WaterBackflowPreventer.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterBackflowPreventer.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterBackflowPreventer.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterBackflowPreventer.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterBackflowPreventer.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterBackflowPreventer.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterBackflowPreventer.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_BackflowID" Moniker="WaterBackflowPreventer.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_BackflowType" Moniker="WaterBackflowPreventer.Asset.UnitType" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterServiceLine_Params" %>
<wx:EditBox id="SearchEdit_ServiceLineID" Moniker="WaterServiceLine.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterServiceLine.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_ServiceLineType" Moniker="WaterServiceLine.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_PipeType" Moniker="WaterServiceLine.PipeType" runat="server" />
<wx:EditBox id="SearchEdit_ServiceType" Moniker="WaterServiceLine.ServiceType" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterServiceLine.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterServiceLine.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterServiceLine.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterServiceLine.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterServiceLine.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterServiceLine.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

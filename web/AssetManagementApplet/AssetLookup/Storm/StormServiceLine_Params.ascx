<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormServiceLine_Params" %>
<wx:EditBox id="SearchEdit_ServiceLineID" Moniker="StormServiceLine.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormServiceLine.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_ServiceLineType" Moniker="StormServiceLine.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormServiceLine.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormServiceLine.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormServiceLine.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormServiceLine.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormServiceLine.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormServiceLine.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

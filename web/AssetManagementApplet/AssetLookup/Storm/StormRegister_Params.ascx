<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormRegister_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="StormRegister.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormRegister.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="StormRegister.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormRegister.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormRegister.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormRegister.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormRegister.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormRegister.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormRegister.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

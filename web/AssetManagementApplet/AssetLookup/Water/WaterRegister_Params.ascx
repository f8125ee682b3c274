<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterRegister_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="WaterRegister.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterRegister.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="WaterRegister.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterRegister.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterRegister.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterRegister.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterRegister.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterRegister.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterRegister.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

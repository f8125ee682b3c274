<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ReservoirMiscellaneous_Params" %>
<wx:EditBox id="SearchEdit_MiscellaneousID" Moniker="ReservoirMiscellaneous.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ReservoirMiscellaneous.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscellaneousType" Moniker="ReservoirMiscellaneous.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ReservoirMiscellaneous.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ReservoirMiscellaneous.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ReservoirMiscellaneous.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ReservoirMiscellaneous.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ReservoirMiscellaneous.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ReservoirMiscellaneous.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

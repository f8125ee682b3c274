<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ReservoirInstrument_Params" %>
<wx:EditBox id="SearchEdit_InstrumentID" Moniker="ReservoirInstrument.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ReservoirInstrument.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_InstrumentType" Moniker="ReservoirInstrument.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ReservoirInstrument.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ReservoirInstrument.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ReservoirInstrument.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ReservoirInstrument.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ReservoirInstrument.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ReservoirInstrument.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterTreatmentPlant_Params" %>
<wx:EditBox id="SearchEdit_PlantID" Moniker="WaterTreatmentPlant.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterTreatmentPlant.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_PlantType" Moniker="WaterTreatmentPlant.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterTreatmentPlant.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterTreatmentPlant.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterTreatmentPlant.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterTreatmentPlant.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterTreatmentPlant.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterTreatmentPlant.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

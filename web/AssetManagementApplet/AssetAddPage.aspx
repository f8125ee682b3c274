<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetAddPage" %>
<wx:EditBox id="ebID" Bind="Asset.ID" runat="server" />
<wx:EditBox id="ebUnitDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:Grid id="gAssocAssets" KeyField="gcAssetsKey" runat="server">
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcFromID" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
  <wx:GridColumn id="gcAssetsKey" Bind="AssetKey" runat="server" />
</wx:Grid>
<wx:Button id="bAssocAdd" Command="OnAssocAssetsAdd" runat="server" />
<wx:Button id="bAssocDel" Command="OnAssocAssetsDel" runat="server" />
<wx:Button id="bPrev" Command="OnPrevFromAddPage" runat="server" />
<wx:Button id="bNext" Command="OnNextFromAddPage" runat="server" />
<wx:Grid id="gWarranty" Bind="Warranties" KeyField="WarrantyNumber" runat="server">
  <wx:GridColumn id="gcWarrNumber" Bind="WarrantyNumber" runat="server" />
  <wx:GridColumn id="gcWarrType" Bind="WarrantyType" runat="server" />
</wx:Grid>
<wx:Button id="bWarrantyAdd" Command="OnWarrantyAdd" runat="server" />
<wx:Button id="bWarrantyUpd" Command="OnWarrantyUpdate" runat="server" />
<wx:Grid id="gContact" Bind="AssetContacts" KeyField="AssetContactKey" runat="server">
  <wx:GridColumn id="gcContact" Bind="Contact.ContactKey" runat="server" />
  <wx:GridColumn id="gcCapacity" Bind="Capacity.Code" runat="server" />
</wx:Grid>
<wx:Button id="bContactAdd" Command="OnContactAdd" runat="server" />
<wx:Button id="bContactUpd" Command="OnContactUpdate" runat="server" />
<wx:Grid id="gdBracket" Bind="LightBrackets" KeyField="BracketNumber" runat="server">
  <wx:GridColumn id="gcBracket" Bind="BracketNumber" runat="server" />
  <wx:GridColumn id="gcMountingHeight" Bind="MountingHeight" runat="server" />
</wx:Grid>
<wx:Button id="bBracketAdd" Command="OnAddLightBracket" runat="server" />
<wx:Button id="bBracketUpd" Command="OnUpdateLightBracket" runat="server" />
<wx:Button id="bBracketDel" Command="OnDeleteLightBracket" runat="server" />
<wx:Grid id="gdLuminair" Bind="LightLuminairs" KeyField="LuminairNumber" runat="server">
  <wx:GridColumn id="gcLuminair" Bind="LuminairNumber" runat="server" />
  <wx:GridColumn id="gcLampType" Bind="LampType.Code" runat="server" />
</wx:Grid>
<wx:Button id="bLuminairAdd" Command="OnAddLightLuminair" runat="server" />
<wx:Button id="bLuminairUpd" Command="OnUpdateLightLuminair" runat="server" />
<wx:Button id="bLuminairDel" Command="OnDeleteLightLuminair" runat="server" />
<wx:Grid id="gTires" Bind="AssetTires" KeyField="TirePosition.Code" runat="server">
  <wx:GridColumn id="gcPosition" Bind="TirePosition.Code" runat="server" />
  <wx:GridColumn id="gcOdometer" Bind="OdometerAtInstallation" runat="server" />
  <wx:Button id="bTiresAdd" Command="OnTiresAdd" runat="server" />
  <wx:Button id="bTiresUpd" Command="OnTiresUpdate" runat="server" />
</wx:Grid>
<wx:Grid id="gFuelUsage" Bind="FuelUsages" KeyField="FuelKey" runat="server">
  <wx:GridColumn id="gcFilled" Bind="FilledDateTime" runat="server" />
  <wx:GridColumn id="gcUnits" Bind="Units" runat="server" />
  <wx:Button id="bFuelAdd" Command="OnFuelAdd" runat="server" />
  <wx:Button id="bFuelUpd" Command="OnFuelUpdate" runat="server" />
</wx:Grid>
<wx:Grid id="gPerfInds" Bind="PerformanceIndicators" KeyField="Code.Code" runat="server">
  <wx:GridColumn id="gcIndicator" Bind="Code.Code" runat="server" />
  <wx:GridColumn id="gcLowest" Bind="LowestValue" runat="server" />
  <wx:GridColumn id="gcHighest" Bind="HighestValue" runat="server" />
</wx:Grid>
<wx:Button id="bPerfIndsAdd" Command="OnPerfIndsAdd" runat="server" />
<wx:Button id="bPerfIndsUpd" Command="OnPerfIndsUpd" runat="server" />
<wx:Button id="bPerfIndsDel" Command="OnPerfIndsDel" runat="server" />
<wx:Button id="btnOnNextFromCreateAsset" Command="OnNextFromCreateAsset" runat="server" />

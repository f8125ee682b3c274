<%@ Control Language="c#" Inherits="Welririx.AssetManagement.PlantMiscellaneous_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="PlantMiscellaneous.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="PlantMiscellaneous.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="PlantMiscellaneous.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="PlantMiscellaneous.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="PlantMiscellaneous.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="PlantMiscellaneous.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="PlantMiscellaneous.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="PlantMiscellaneous.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="PlantMiscellaneous.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteMiscellaneous_Params" %>
<wx:EditBox id="SearchEdit_MiscID" Moniker="IndustrialWasteMiscellaneous.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteMiscellaneous.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="IndustrialWasteMiscellaneous.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteMiscellaneous.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteMiscellaneous.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="IndustrialWasteMiscellaneous.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteMiscellaneous.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteMiscellaneous.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteMiscellaneous.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

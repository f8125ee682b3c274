<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterMiscellaneous_Params" %>
<wx:EditBox id="SearchEdit_MiscID" Moniker="WaterMiscellaneous.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterMiscellaneous.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="WaterMiscellaneous.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterMiscellaneous.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterMiscellaneous.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="WaterMiscellaneous.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterMiscellaneous.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterMiscellaneous.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterMiscellaneous.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormMiscellaneous_Params" %>
<wx:EditBox id="SearchEdit_MiscID" Moniker="StormMiscellaneous.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormMiscellaneous.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="StormMiscellaneous.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormMiscellaneous.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormMiscellaneous.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StormMiscellaneous.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormMiscellaneous.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormMiscellaneous.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormMiscellaneous.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetTree_Params" %>
<wx:EditBox id="SearchEdit_TreeID" Moniker="StreetTree.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetTree.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BotanicalName" Moniker="StreetTree.BotanicalName" runat="server" />
<wx:EditBox id="SearchEdit_TrimActivity" Moniker="StreetTree.TrimActivity" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetTree.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetTree.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_TreeType" Moniker="StreetTree.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetTree.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetTree.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetTree.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetTree.Asset.Ownership" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

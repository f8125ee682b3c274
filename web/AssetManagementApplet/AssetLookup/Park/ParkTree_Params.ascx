<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkTree_Params" %>
<wx:EditBox id="SearchEdit_TreeID" Moniker="ParkTree.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkTree.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_BotanicalName" Moniker="ParkTree.BotanicalName" runat="server" />
<wx:EditBox id="SearchEdit_TrimActivity" Moniker="ParkTree.TrimActivity" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkTree.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkTree.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_TreeType" Moniker="ParkTree.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkTree.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkTree.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkTree.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkTree.Asset.Ownership" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

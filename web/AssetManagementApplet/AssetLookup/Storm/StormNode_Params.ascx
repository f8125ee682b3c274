<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormNode_Params" %>
<wx:EditBox id="SearchEdit_NodeID" Moniker="StormNode.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormNode.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StormNode.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormNode.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormNode.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormNode.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormNode.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormNode.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNumber" Moniker="StormNode.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

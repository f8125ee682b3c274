<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteNode_Params" %>
<wx:EditBox id="SearchEdit_NodeID" Moniker="IndustrialWasteNode.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteNode.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_NodeType" Moniker="IndustrialWasteNode.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteNode.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteNode.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteNode.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteNode.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteNode.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteNode.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

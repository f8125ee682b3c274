<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterNode_Params" %>
<wx:EditBox id="SearchEdit_Description" Moniker="WaterNode.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterNode.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterNode.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterNode.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterNode.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterNode.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterNode.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_NodeID" Moniker="WaterNode.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_NodeType" Moniker="WaterNode.Asset.UnitType" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

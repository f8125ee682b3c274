<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailBridge_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="RailBridge.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailBridge.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="RailBridge.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailBridge.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailBridge.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailBridge.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailBridge.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailBridge.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailBridge.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetSupport_Params" %>
<wx:EditBox id="SearchEdit_SupportID" Moniker="StreetSupport.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetSupport.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SupportType" Moniker="StreetSupport.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetSupport.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetSupport.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetSupport.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetSupport.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetSupport.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetSupport.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StreetSupport.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

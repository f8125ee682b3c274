<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkSupport_Params" %>
<wx:EditBox id="SearchEdit_SupportID" Moniker="ParkSupport.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkSupport.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SupportType" Moniker="ParkSupport.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkSupport.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkSupport.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="ParkSupport.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkSupport.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkSupport.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkSupport.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkSupport.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

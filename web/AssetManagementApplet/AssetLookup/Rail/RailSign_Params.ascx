<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailSign_Params" %>
<wx:EditBox id="SearchEdit_SignID" Moniker="RailSign.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="RailSign.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SignType" Moniker="RailSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailSign.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailSign.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="RailSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailSign.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailSign.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailSign.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="RailSign.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_SupportID" Moniker="RailSign.SupportID" runat="server" />
<wx:EditBox id="SearchEdit_IlluminationType" Moniker="RailSign.IlluminationType" runat="server" />
<wx:EditBox id="SearchEdit_BulbType" Moniker="RailSign.BulbType" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="RailSign.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

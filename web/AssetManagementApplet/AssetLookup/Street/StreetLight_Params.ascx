<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetLight_Params" %>
<wx:EditBox id="SearchEdit_LightID" Moniker="StreetLight.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetLight.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="StreetLight.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetLight.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetLight.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_PoleClass" Moniker="StreetLight.PoleClass" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetLight.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetLight.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetLight.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetLight.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StreetLight.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_Contractor" Moniker="StreetLight.Asset.Contractor" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

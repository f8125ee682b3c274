<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetSign_Params" %>
<wx:EditBox id="SearchEdit_SignID" Moniker="StreetSign.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetSign.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_SignType" Moniker="StreetSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetSign.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetSign.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetSign.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetSign.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetSign.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetSign.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetSign.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_SupportID" Moniker="StreetSign.SupportID" runat="server" />
<wx:EditBox id="SearchEdit_IlluminationType" Moniker="StreetSign.IlluminationType" runat="server" />
<wx:EditBox id="SearchEdit_BulbType" Moniker="StreetSign.BulbType" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StreetSign.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

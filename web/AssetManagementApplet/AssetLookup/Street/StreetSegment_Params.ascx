<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetSegment_Params" %>
<wx:EditBox id="SearchEdit_StreetID" Moniker="StreetSegment.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_SegmentID" Moniker="StreetSegment.Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetSegment.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetSegment.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetSegment.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetSegment.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetSegment.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetSegment.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SurfaceType" Moniker="StreetSegment.SurfaceType" runat="server" />
<wx:EditBox id="SearchEdit_BaseType" Moniker="StreetSegment.BaseType" runat="server" />
<wx:EditBox id="ebStreetDescription" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StreetSegment.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

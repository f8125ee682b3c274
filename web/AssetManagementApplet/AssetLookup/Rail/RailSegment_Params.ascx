<%@ Control Language="c#" Inherits="Welririx.AssetManagement.RailSegment_Params" %>
<wx:EditBox id="SearchEdit_RailID" Moniker="RailSegment.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_SegmentID" Moniker="RailSegment.Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ParLineNum" Moniker="RailSegment.Asset.ParallelLineNumber" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="RailSegment.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="RailSegment.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="RailSegment.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="RailSegment.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="RailSegment.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="RailSegment.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_BaseType" Moniker="RailSegment.BaseType" runat="server" />
<wx:EditBox id="ebRailDesc" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="RailSegment.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

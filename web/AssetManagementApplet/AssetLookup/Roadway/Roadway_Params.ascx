<%@ Control Language="c#" Inherits="Welririx.AssetManagement.Roadway_Params" %>
<wx:DropDownBox id="ddbRoadwayType" runat="server" />
<wx:DropDownBox id="ddbCriteria1Type" runat="server" />
<wx:DropDownBox id="ddbCriteria2Type" runat="server" />
<wx:DropDownBox id="ddbCriteria3Type" runat="server" />
<wx:DropDownBox id="ddbCriteria4Type" runat="server" />
<wx:DropDownBox id="ddbFeatureType1" runat="server" />
<wx:DropDownBox id="ddbFeatureType2" runat="server" />
<wx:DropDownBox id="ddbFeatureType3" runat="server" />
<wx:DropDownBox id="ddbFeatureType4" runat="server" />
<wx:EditBox id="ebCrit1" runat="server" />
<wx:EditBox id="ebCrit2" runat="server" />
<wx:EditBox id="ebCrit3" runat="server" />
<wx:EditBox id="ebCrit4" runat="server" />
<wx:EditBox id="RWlineageFrom" runat="server" />
<wx:EditBox id="RWlineageTo" runat="server" />
<wx:DropDownBox id="ddbLineageFromUOM" runat="server" />
<wx:EditBox id="SearchEdit_Description" runat="server" />
<wx:EditBox id="SearchEdit_ebRWID" Moniker="Roadway.ID" runat="server" />
<wx:EditBox id="SearchEdit_ebDescription" Moniker="Roadway.Description" runat="server" />
<wx:DropDownBox id="ddbLineageToUOM" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>

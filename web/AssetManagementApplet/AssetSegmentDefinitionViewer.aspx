<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetSegmentDefinitionViewer" %>
<wx:NavigationBar id="NavBar" runat="server">
  <wx:Button id="btnSave" Command="OnSaveSegmentDefn" runat="server" />
</wx:NavigationBar>
<wx:EditBox id="EBName" Bind="AssetSegmentDefinition.Name" Required="true" runat="server" />
<wx:EditBox id="EBDescription" Bind="AssetSegmentDefinition.Description" runat="server" />
<wx:EditBox id="EBLength" Format="Number" Command="OnLengthChanged" runat="server" />
<wx:DropDownBox id="ddbUOM" Command="ConvertUnit" runat="server" />
<wx:Grid id="gCritieria" KeyColumn="gcDefnCriteriaKey" runat="server">
  <wx:GridColumn id="gcAssetType" Command="OnAssetTypeUpd" runat="server" />
  <wx:GridColumn id="gcUnitType" runat="server" />
  <wx:GridColumn id="gcFeatureType" runat="server" />
  <wx:GridColumn id="gcFeature" runat="server" />
  <wx:GridColumn id="gcDefnCriteriaKey" runat="server" />
</wx:Grid>
<wx:Button id="bAssetTypeAdd" Command="OnAssetTypeAdd" ValidatesPageControls="false" runat="server" />

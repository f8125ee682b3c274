<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetSegmentDefinitionLookup" %>
<wx:NavigationBar id="NavBar" runat="server">
  <wx:Button id="btnSelect" Command="OnSelect" runat="server" />
</wx:NavigationBar>
<wx:EditBox id="EBName" Moniker="AssetSegmentDefinition.Name" Format="Text" runat="server" />
<wx:EditBox id="EBDesc" Moniker="AssetSegmentDefinition.Description" Format="Text" runat="server" />
<wx:Grid id="gAssetSegmentDefn" KeyColumn="AssetSegmentDefinitionKey" MultiSelect="true" OnRowDeleteRuleId="OnDeleteSegmentDefn" runat="server">
  <wx:GridColumn id="AssetSegmentDefinitionKey" Moniker="AssetSegmentDefinition.AssetSegmentDefinitionKey" runat="server" />
  <wx:GridColumn id="Name" Moniker="AssetSegmentDefinition.Name" Command="OnZoomSegmentDefn" runat="server" />
  <wx:GridColumn id="Description" Moniker="AssetSegmentDefinition.Description" runat="server" />
  <wx:GridColumn id="MaximumLengthInFeet" Moniker="AssetSegmentDefinition.MaximumLengthInFeet" runat="server" />
</wx:Grid>
<wx:Button id="btnAdd" Command="OnAddSegmentDefn" runat="server" />
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />

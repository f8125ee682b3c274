<%@ Control Language="c#" Inherits="Welririx.AssetManagement.InspSafetyMessage" %>
<wx:Grid id="gdSafetyMessage" Bind="InspectionSafetyMessages" KeyField="SafetyMessageKey" runat="server">
  <wx:GridColumn id="gcSafetyMessageKey" Bind="SafetyMessageKey" runat="server" />
  <wx:GridColumn id="gcCode" Bind="SafetyMessageKey" runat="server" />
  <wx:GridColumn id="gcComments" Bind="Message" runat="server" />
  <wx:GridColumn id="gcSortOrder" Bind="SortOrder" runat="server" />
  <wx:GridColumn id="gcExpireDate" Bind="ExpireDate" runat="server" />
  <wx:GridColumn id="gcAssetType" Bind="AssetType.AssetType" runat="server" />
  <wx:GridColumn id="gcInspectionType" Bind="InspectionType" runat="server" />
  <wx:GridColumn id="gcInspectionSource" Bind="InspectionSource" DefaultValue="S" runat="server" />
</wx:Grid>

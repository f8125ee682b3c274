<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetUpdateServiceInsp_Log" %>
<wx:Grid id="gAssetInspectionLogs" runat="server">
  <wx:GridColumn id="gcAssetInspectionLogType" Bind="gcAssetInspectionLogType" ZoomRule="OnAssetInspectionLogEdit" runat="server" />
  <wx:GridColumn id="gcAssetInspectionLogTypeDesc" Bind="gcAssetInspectionLogTypeDesc" runat="server" />
  <wx:GridColumn id="gcAssetInspectionLogDate" Bind="gcAssetInspectionLogDate" runat="server" />
  <wx:GridColumn id="gcAssetInspectionLogBy" Bind="gcAssetInspectionLogBy" runat="server" />
  <wx:GridColumn id="gcAssetInspectionLogComment" Bind="gcAssetInspectionLogComment" runat="server" />
</wx:Grid>
<wx:Button id="btnOnAssetInspectionLogAdd" Command="OnAssetInspectionLogAdd" runat="server" />
<wx:Button id="btnOnAssetInspectionLogDelete" Command="OnAssetInspectionLogDelete" runat="server" />

<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LHAssetRiskEventDetails" %>
<wx:GroupBox id="gbError" runat="server" />
<wx:Grid id="gRiskManagement" KeyField="gcRiskEventKey" runat="server">
  <wx:GridColumn id="gcRiskEventKey" runat="server" />
  <wx:GridColumn id="gcEventName" runat="server" />
  <wx:GridColumn id="gcFailreuDefn" runat="server" />
  <wx:GridColumn id="gcDistFromFt" runat="server" />
  <wx:GridColumn id="gcDistToFt" runat="server" />
  <wx:GridColumn id="gcDistFromM" runat="server" />
  <wx:GridColumn id="gcDistToM" runat="server" />
  <wx:GridColumn id="gcPoFType" runat="server" />
  <wx:GridColumn id="gcTotalPoF" runat="server" />
  <wx:GridColumn id="gcPoFMulti" runat="server" />
  <wx:GridColumn id="gcPoFDescription" runat="server" />
  <wx:GridColumn id="gcTotalCoF" runat="server" />
  <wx:GridColumn id="gcCoFMulti" runat="server" />
  <wx:GridColumn id="gcCriticality" runat="server" />
  <wx:GridColumn id="gcMaxRiskScore" runat="server" />
  <wx:GridColumn id="gcMitigationFactor" runat="server" />
  <wx:GridColumn id="gcRiskScore" runat="server" />
  <wx:GridColumn id="gcRiskCost" runat="server" />
  <wx:GridColumn id="gcRiskRating" runat="server" />
  <wx:GridColumn id="gcEffectiveDate" runat="server" />
  <wx:GridColumn id="gcUseResult" runat="server" />
  <wx:GridColumn id="gcErrorMessage" runat="server" />
</wx:Grid>

<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetIndexPage" %>
<wx:EditBox id="ebIndex" Format="Text" PopupRule="OnIndexPopup" runat="server" />
<wx:SearchRange id="srInspectionCompletedDate" runat="server" />
<wx:Grid id="gdSearch" KeyField="gcIndexHistoryKey" CanAdd="False" CanEdit="False" CanDelete="False" OnRowAddRuleId="OnAddIndex" OnRowChangeRuleId="OnEditIndex" OnRowDeleteRuleId="OnDeleteIndex" runat="server">
  <wx:GridColumn id="gcIndexHistoryKey" runat="server" />
  <wx:GridColumn id="gcDate" DataType="DateTime" runat="server" />
  <wx:GridColumn id="gcIndex" runat="server" />
  <wx:GridColumn id="gcValue" DataType="Numeric" runat="server" />
  <wx:GridColumn id="gcActivity" runat="server" />
  <wx:GridColumn id="gcInspectionType" runat="server" />
  <wx:GridColumn id="gcInspectionNum" runat="server" />
</wx:Grid>
<wx:Button id="btnOnSearch" Command="OnSearch" runat="server" />

<%@ Page Language="c#" Inherits="Welririx.AssetManagement.InspectionIndexLookup" %>
<wx:EditBox id="ebIndexName" Format="Text" runat="server" />
<wx:Grid id="gdResults" KeyField="gcIndexName" runat="server">
  <wx:GridColumn id="gcIndexName" runat="server" />
  <wx:GridColumn id="gcDesc" runat="server" />
</wx:Grid>
<wx:Button id="btnDefaultSelectRule" Command="DefaultSelectRule" runat="server" />

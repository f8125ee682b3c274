<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetFailuresPage" %>
<wx:Grid id="gFailures" KeyColumn="gcWorkNum" runat="server">
  <wx:GridColumn id="gcInitDate" runat="server" />
  <wx:GridColumn id="gcCompDate" runat="server" />
  <wx:GridColumn id="gcActivity" runat="server" />
  <wx:GridColumn id="gcWorkNum" runat="server" />
</wx:Grid>
<wx:EditBox id="EB6MoFailure" runat="server" />
<wx:EditBox id="EB12MoFailure" runat="server" />
<wx:EditBox id="EB5YrFailure" runat="server" />
<wx:EditBox id="EB10YrFailure" runat="server" />
<wx:EditBox id="EB6MoDays" runat="server" />
<wx:EditBox id="EB12MoDays" runat="server" />
<wx:EditBox id="EB5YrDays" runat="server" />
<wx:EditBox id="EB10YrDays" runat="server" />
<wx:EditBox id="EB6MoType" runat="server" />
<wx:EditBox id="EB12MoType" runat="server" />
<wx:EditBox id="EB5YrType" runat="server" />
<wx:EditBox id="EB10YrType" runat="server" />

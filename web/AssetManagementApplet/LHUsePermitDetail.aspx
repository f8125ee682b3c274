<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LHUsePermitDetail" %>
<wx:DropDownBox id="ddbFamily" Command="OnFamilyChanged" runat="server" />
<wx:EditBox id="ebApplicationType" runat="server" />
<wx:EditBox id="ebStatus" runat="server" />
<wx:CheckBox id="cbPrimaryOnly" runat="server" />
<wx:UserControlContainer id="uccUseDates" runat="server" />
<wx:Grid id="gdSearch" KeyField="ApplicationKey" runat="server">
  <wx:GridColumn id="ApplicationKey" runat="server" />
  <wx:GridColumn id="ApplicationNumber" runat="server" />
  <wx:GridColumn id="CDRModule" runat="server" />
  <wx:GridColumn id="ApplicationType" runat="server" />
  <wx:GridColumn id="ApplicationStatus" runat="server" />
  <wx:GridColumn id="UseStartDate" runat="server" />
  <wx:GridColumn id="UseEndDate" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="OnSearch" runat="server" />

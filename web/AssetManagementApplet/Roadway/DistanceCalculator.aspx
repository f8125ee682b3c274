<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:DropDownBox id="ddbMarker" runat="server">
  <wx:DropDownItem Text="Roadway start" Value="0" />
</wx:DropDownBox>
<wx:EditBox id="ebDistance" Format="Number" runat="server" />
<wx:Button id="bCalculate" Command="OnCalculate" runat="server" />

<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebTaskName" Format="Text" runat="server" />
<wx:Button id="btnSave" Command="OnSaveTask" runat="server" />
<wx:UserControlContainer id="uccTask" runat="server" />

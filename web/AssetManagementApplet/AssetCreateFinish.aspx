<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebID" Bind="Asset.ID" Required="true" runat="server" />
<wx:Button id="bSave" Command="OnAddingCompleted" runat="server" />
<wx:Button id="bPrev" Command="OnPrevFromStructural" runat="server" />

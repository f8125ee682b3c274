<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebAssetID" Bind="Asset.ID" runat="server" />
<wx:EditBox id="ebAssetDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:UserControlContainer id="uccLinearViewer" runat="server" />

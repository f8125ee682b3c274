<%@ Control Language="c#" %>
<%@ Register TagPrefix="la" Namespace="Welririx.UI.Web.Controls.LinearAsset" %>
<la:LinearAssetViewer id="LinearAssetViewer1" runat="server" />
<wx:EditBox id="ebPixelsPerUnit" runat="server" />
<wx:Button id="bRescale" Command="RescaleViewer" runat="server" />

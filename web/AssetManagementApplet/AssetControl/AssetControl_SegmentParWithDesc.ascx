<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebSegmentID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:EditBox id="SearchEdit_ebSegmentID2" Bind="Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ebParallelLineNumber" Bind="Asset.ParallelLineNumber" runat="server" />
<wx:EditBox id="ebDesc" Bind="Asset.UnitDesc" runat="server" />

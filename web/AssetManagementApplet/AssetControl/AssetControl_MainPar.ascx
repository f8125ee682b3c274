<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebMainType1" Bind="Asset.UnitIDType.Description" runat="server" />
<wx:EditBox id="SearchEdit_ebMainAsset1" Bind="Asset.ID" HasPopupButton="true" runat="server" />
<wx:EditBox id="SearchEdit_ebMainType2" Bind="Asset.UnitID2Type.Description" runat="server" />
<wx:EditBox id="SearchEdit_ebMainAsset2" Bind="Asset.ID2" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:EditBox id="SearchEdit_ebParallelLineNumber" Bind="Asset.ParallelLineNumber" runat="server" />

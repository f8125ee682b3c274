<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_SingleField" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />

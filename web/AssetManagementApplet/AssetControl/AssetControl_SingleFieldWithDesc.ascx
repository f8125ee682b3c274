<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_SingleFieldWithDesc" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:EditBox id="ebDesc" Bind="Asset.UnitDesc" runat="server" />

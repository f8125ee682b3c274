<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_SingleFieldWithDesc" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" runat="server" />
<wx:EditBox id="ebDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:Button id="btnZoom" Command="OnAssetInfoViewer" ValidatesPageControls="false" runat="server" />

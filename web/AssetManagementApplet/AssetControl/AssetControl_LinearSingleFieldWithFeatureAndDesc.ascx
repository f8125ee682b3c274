<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_LinearSingleFieldWithFeatureAndDesc" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:DropDownBox id="ddbFeature" runat="server" />
<wx:EditBox id="ebFeatureType" runat="server" />
<wx:EditBox id="ebFeatureValue" runat="server" />
<wx:EditBox id="ebDesc" Bind="Asset.UnitDesc" runat="server" />

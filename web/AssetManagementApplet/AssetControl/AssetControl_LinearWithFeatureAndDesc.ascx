<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_LinearWithFeatureAndDesc" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:EditBox id="SearchEdit_ebRWFrom" Format="Number" HasPopupButton="true" PopupRule="OnPopupDistCalcStart" runat="server" />
<wx:DropDownBox id="ddbFromUom" runat="server" />
<wx:EditBox id="SearchEdit_ebRWTo" Format="Number" HasPopupButton="true" PopupRule="OnPopupDistCalcEnd" runat="server" />
<wx:DropDownBox id="ddbToUom" runat="server" />
<wx:DropDownBox id="ddbFeature" runat="server" />
<wx:EditBox id="ebFeatureType" runat="server" />
<wx:EditBox id="ebFeatureValue" runat="server" />
<wx:EditBox id="ebDesc" Bind="Asset.UnitDesc" runat="server" />

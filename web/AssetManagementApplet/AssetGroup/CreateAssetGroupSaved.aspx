<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateAssetGroupSavedPage" %>
<wx:EditBox id="ebAssetGroupID" Bind="AssetGroup.AssetGroupID" runat="server" />
<wx:EditBox id="ebGroupKey" Bind="AssetGroup.GroupKey" runat="server" />
<wx:Button id="button1" Command="OpenInfoviewer" runat="server" />
<wx:Button id="button2" Command="CreateNewAssetGroupRule" runat="server" />

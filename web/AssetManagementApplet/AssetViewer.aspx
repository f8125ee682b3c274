<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebAssetID" Bind="ViewerAsset.ID" Required="true" runat="server" />
<wx:EditBox id="ebAssetDesc" Bind="ViewerAsset.UnitDesc" runat="server" />
<wx:EditBox id="ebExpireDate" Bind="ViewerAsset.ExpireDate" Format="Date" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="bEdit" Command="InfoEditButtonClicked" PredefinedType="EditDetails" runat="server" />
</wx:NavigationBar>
<wx:Button id="bSave" Command="DefaultUpdateRule" runat="server" />
<wx:Button id="bExpire" Command="OnAssetExpire" runat="server" />
<wx:Button id="bActivate" Command="OnAssetActivate" runat="server" />
<wx:TabPane id="TPViewer" runat="server" />
<wx:Grid id="gTires" Bind="Asset.AssetTires" KeyField="AssetTireKey" runat="server">
  <wx:GridColumn id="gcPosition" Bind="TirePosition.Code" runat="server" />
  <wx:GridColumn id="gcTireType" Bind="TireType.Code" runat="server" />
  <wx:GridColumn id="gcSize" Bind="TireSize" runat="server" />
  <wx:GridColumn id="gcInstalled" Bind="InstalledDate" runat="server" />
  <wx:GridColumn id="gcOdometer" Bind="OdometerAtInstallation" runat="server" />
</wx:Grid>
<wx:Button id="bTiresAdd" Command="OnTiresAdd" ValidatesPageControls="false" runat="server" />
<wx:Button id="bTiresUpd" Command="OnTiresUpdate" ValidatesPageControls="false" runat="server" />
<wx:Button id="btnOnDuplicateAsset" Command="OnDuplicateAsset" runat="server" />

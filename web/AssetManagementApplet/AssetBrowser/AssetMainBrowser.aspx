<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetMainBrowser" %>
<wx:GroupBox id="gbAssetSearch" runat="server">
  <wx:EditBox id="ACAssetParamtypecodeEB" runat="server" />
  <wx:DropDownBox id="ACAssetParam_ddl" runat="server" />
  <wx:EditBox id="ebDescription" Bind="Asset.UnitDesc" runat="server" />
  <wx:EditBox id="ebArea" Bind="Asset.Area" runat="server" />
  <wx:EditBox id="ebSubArea" Bind="Asset.SubArea" runat="server" />
  <wx:EditBox id="ebDistrict" Bind="Asset.District" runat="server" />
  <wx:EditBox id="ebLocation" Bind="Asset.Location" runat="server" />
  <wx:DropDownBox id="ddbAssetStatus" DefaultValue="All" runat="server">
    <wx:DropDownItem Text="Active" Value="Active" />
    <wx:DropDownItem Text="Expired" Value="Expired" />
    <wx:DropDownItem Text="All" Value="All" />
  </wx:DropDownBox>
  <wx:CheckBox id="cbViewWO" runat="server" />
  <wx:SearchRange id="SRCompDate" runat="server" />
  <wx:CheckBox id="cbViewCosts" runat="server" />
  <wx:SearchRange id="SRCostDate" runat="server" />
  <wx:Button id="button1" Command="LoadTree" runat="server" />
</wx:GroupBox>
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:GroupBox id="gbAssetValuations" runat="server" />
<wx:Tree id="InfoTree" OnSelectRule="GetDetailInfo" runat="server" />
<wx:UserControlContainer id="informationContainer" runat="server" />

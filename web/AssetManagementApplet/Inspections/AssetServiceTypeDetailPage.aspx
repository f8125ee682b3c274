<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetServiceTypeDetailPage" %>
<wx:EditBox id="ebClassName" Bind="ServiceInspDetail.ClassName" Required="true" runat="server" />
<wx:EditBox id="ebTitle" Bind="ServiceInspDetail.Title" runat="server" />
<wx:EditBox id="ebDisplayOrder" Bind="ServiceInspDetail.DisplayOrder" runat="server" />
<wx:EditBox id="ebEffectiveDate" Bind="ServiceInspDetail.EffectiveDate" Format="Date" runat="server" />
<wx:EditBox id="ebExpireDate" Bind="ServiceInspDetail.ExpireDate" Format="Date" runat="server" />
<wx:Button id="btnSave" Command="SaveDetailPage" runat="server" />

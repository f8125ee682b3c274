<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:DropDownBox id="ddbInspectionType" runat="server" />
<wx:EditBox id="ebScheduledDate" Format="Date" runat="server" />
<wx:Grid id="gAssets" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="ID" runat="server" />
</wx:Grid>
<wx:Button id="bCreate" Command="OnCreate" runat="server" />
<wx:Button id="bCancel" Command="OnCancel" runat="server" />

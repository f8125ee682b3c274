<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Label id="lblAssetGroup" runat="server" />
<wx:Grid id="gCondition" runat="server">
  <wx:GridColumn id="AssetID" runat="server" />
  <wx:GridColumn id="Index" runat="server" />
  <wx:GridColumn id="IndexValue" runat="server" />
  <wx:GridColumn id="InspectionDate" runat="server" />
</wx:Grid>

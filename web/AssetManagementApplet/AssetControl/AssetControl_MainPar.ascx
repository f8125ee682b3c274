<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebMainType1" Bind="UnitIDType.Description" runat="server" />
<wx:EditBox id="SearchEdit_ebMainAsset1" Bind="ID" runat="server" />
<wx:EditBox id="SearchEdit_ebMainType2" Bind="UnitID2Type.Description" runat="server" />
<wx:EditBox id="SearchEdit_ebMainAsset2" Bind="ID2" runat="server" />
<wx:EditBox id="SearchEdit_ebParallelLineNumber" Bind="ParallelLineNumber" runat="server" />

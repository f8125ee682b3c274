<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_SingleField" %>
<wx:EditBox id="SearchEdit_ebID" Bind="ID" runat="server" />

<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebServiceRequest" runat="server" />
<wx:EditBox id="ebInspectionType" Bind="ServiceInsp.InspectionType.InspectionType" runat="server" />
<wx:EditBox id="ebInitiated" Bind="ServiceInsp.InitiatedDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="ebCompleted" Bind="ServiceInsp.CompletedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceInsp.Comments" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="NextButton" Command="Next1Button" runat="server" />
  <wx:Button id="FinishButton" Command="OnFinishButton" runat="server" />
</wx:NavigationBar>

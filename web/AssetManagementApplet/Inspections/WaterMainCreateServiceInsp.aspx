<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebServiceRequest" runat="server" />
<wx:EditBox id="ebInspectionType" Bind="ServiceInsp.InspectionType.InspectionType" runat="server" />
<wx:Button id="btnInformation" Command="ClickInfoButton" ValidatesPageControls="false" runat="server" />
<wx:EditBox id="ebInitiated" Bind="ServiceInsp.InitiatedDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="ebCompleted" Bind="ServiceInsp.CompletedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceInsp.Comments" runat="server" />
<wx:Grid id="gdSampleUnit" Bind="ServiceInsp.SampleUnits" KeyField="InspectionSampleUnitKey" runat="server">
  <wx:GridColumn id="gcSampleUnitNumber" Bind="SampleUnitNumber" runat="server" />
  <wx:GridColumn id="gcSampleDescription" Bind="SampleDescription" runat="server" />
  <wx:GridColumn id="gcUnits" Bind="Units" runat="server" />
  <wx:GridColumn id="gcLength" Bind="LengthFeet" runat="server" />
  <wx:GridColumn id="gcWidth" Bind="WidthFeet" runat="server" />
</wx:Grid>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="NextButton" Command="Next1Button" runat="server" />
  <wx:Button id="FinishButton" Command="OnFinishButton" runat="server" />
</wx:NavigationBar>

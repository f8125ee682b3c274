<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebObservation" Bind="ServiceInspObservation.ObservationDefinition.ObservationCode" runat="server" />
<wx:EditBox id="ebSeverity" Bind="ServiceInspObservation.ObservationSeverity.ObservationSeverity" runat="server" />
<wx:EditBox id="ebSampleUnit" Bind="ServiceInspObservation.SampleUnit.SampleUnitNumber" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceInspObservation.Comments" runat="server" />
<wx:Button id="savebutton" Command="OnSaveServiceInspObsAndClose" runat="server" />

<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetServiceInspObsInfo" %>
<wx:EditBox id="ebObservation" Bind="ServiceInspObservation.ObservationDefinition.ObservationCode" runat="server" />
<wx:Button id="btnObservation" Command="GetObsCode" runat="server" />
<wx:EditBox id="ebSeverity" Bind="ServiceInspObservation.ObservationSeverity.ObservationSeverity" runat="server" />
<wx:Button id="btnSeverity" Command="GetObsSeverity" runat="server" />
<wx:EditBox id="ebPositionFrom" Bind="ServiceInspObservation.PositionFrom" runat="server" />
<wx:Button id="btnPositionFrom" Command="GetObsPosition" runat="server" />
<wx:EditBox id="ebPositionTo" Bind="ServiceInspObservation.PositionTo" runat="server" />
<wx:Button id="btnPositionTo" Command="GetObsPositionTo" runat="server" />
<wx:EditBox id="ebSampleUnit" Bind="ServiceInspObservation.SampleUnit.SampleUnitNumber" runat="server" />
<wx:Button id="btnSampleUnit" Command="GetSampleUnits" runat="server" />
<wx:EditBox id="EbComponentType" Bind="ServiceInspObservation.ComponentType.Code" runat="server" />
<wx:Button id="btnComponentType" Command="GetCompCode" ValidatesPageControls="false" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceInspObservation.Comments" runat="server" />
<wx:Button id="savebutton" Command="OnSaveServiceInspObs" runat="server" />
<wx:Button id="saveCloseButton" Command="OnSaveServiceInspObsAndClose" runat="server" />

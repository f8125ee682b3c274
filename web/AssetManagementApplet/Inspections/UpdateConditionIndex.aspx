<%@ Page Language="c#" Inherits="Welririx.AssetManagement.UpdateConditionIndex" %>
<wx:EditBox id="conditionIndexEditBox" Bind="AssetInspectionIndex.InspectionIndex" Required="true" runat="server" />
<wx:EditBox id="indexDescEditBox" Bind="AssetInspectionIndex.IndexDescription" runat="server" />
<wx:EditBox id="lowRangeEditBox" Bind="AssetInspectionIndex.LowRange" runat="server" />
<wx:EditBox id="highRangeEditBox" Bind="AssetInspectionIndex.HighRange" runat="server" />
<wx:EditBox id="eventNameEditBox" Bind="AssetInspectionIndex.EventHandler.HandlerDisplayName" runat="server" />
<wx:EditBox id="curveFormulaEditBox" Bind="AssetInspectionIndex.CurveFormular.HandlerDisplayName" runat="server" />
<wx:CheckBox id="cbShowLH" Bind="AssetInspectionIndex.ShowLifeHistory" runat="server" />
<wx:Button id="saveButton" Command="SaveIndexButton" runat="server" />
<wx:Button id="cancelButton" Command="CloseIndexButton" ValidatesPageControls="false" runat="server" />
<wx:Button id="bEventHandler" Command="GetEventHandler" ValidatesPageControls="false" runat="server" />
<wx:Button id="bCurveFormula" Command="GetPredictionCurveFormula" ValidatesPageControls="false" runat="server" />
<wx:Button id="btnUpdateCondIndex" Command="UpdateCondIndex" runat="server" />

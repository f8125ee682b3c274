<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AverageMonthlyUsageTaskRun" %>
<wx:DropDownBox id="ddAssetType" runat="server" />
<wx:EditBox id="ebUnitType" Format="Text" runat="server" />
<wx:Label id="lblFormula" runat="server" />
<wx:EditBox id="ebformulaName" Format="Text" runat="server" />
<wx:EditBox id="ebCommitInterval" Format="Integer" runat="server" />
<wx:Button id="btnOnUnitTypePopup" Command="OnUnitTypePopup" runat="server" />

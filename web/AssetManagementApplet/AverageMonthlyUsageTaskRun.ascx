<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AverageMonthlyUsageTaskRun" %>
<wx:DropDownBox id="ddAssetType" runat="server" />
<wx:EditBox id="ebUnitType" Format="Text" Command="OnUnitTypePopup" runat="server" />
<wx:Button id="bClearUnitType" Command="ClearUnitType" runat="server" />
<wx:Label id="lblFormula" runat="server" />
<wx:EditBox id="ebformulaName" Format="Text" Command="OnAddFormula" runat="server" />
<wx:EditBox id="ebCommitInterval" Format="Integer" runat="server" />
<wx:Button id="btnOnUnitTypePopup" Command="OnUnitTypePopup" runat="server" />

<%@ Page Language="c#" %>
<wx:EditBox id="ebValuationDate" Bind="AssetValuation.ValuationDate" Required="true" runat="server" />
<wx:CheckBox id="cbEffective" Bind="AssetValuation.IsEffective" runat="server" />
<wx:Button id="btnSave" Command="OnSaveValuation" runat="server" />

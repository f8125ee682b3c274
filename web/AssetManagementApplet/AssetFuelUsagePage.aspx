<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetFuelUsagePage" %>
<wx:EditBox id="ebDateFilled" Bind="FuelUsage.FilledDateTime" Required="true" runat="server" />
<wx:EditBox id="ebFilledBy" Bind="FuelUsage.FilledBy" runat="server" />
<wx:EditBox id="ebFillLoc" Bind="FuelUsage.FilledLocation.Code" runat="server" />
<wx:EditBox id="ebFuelType" Bind="FuelUsage.FuelType.Code" runat="server" />
<wx:EditBox id="ebUnits" Bind="FuelUsage.Units" Required="true" runat="server" />
<wx:DropDownBox id="ddbUnitUOM" Bind="FuelUsage.UnitOfMeasure" runat="server" />
<wx:EditBox id="ebUnitPrice" Bind="FuelUsage.UnitPrice" runat="server" />
<wx:EditBox id="ebTotalUsage" Bind="FuelUsage.TotalUsage" runat="server" />
<wx:EditBox id="ebBudgetNum" Bind="FuelUsage.BudgetNumber" runat="server" />
<wx:EditBox id="ebTotalUOM" runat="server" />
<wx:EditBox id="ebAveUsg" runat="server" />
<wx:HTMLComments id="htmlDetails" Bind="FuelUsage.Comments" runat="server" />
<wx:Button id="button1" Command="OnSaveFuelUsage" runat="server" />

<%@ Control Language="C#" AutoEventWireup="true" Inherits="Welririx.Billing.AverageAnnualConsumptionRunTaskManager" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea ID="gaAvgAnnualConsumptionRun" runat="server" GroupingText="Average annual consumption run">
    <wx:Label ID="lblParameter" runat="server" Text="Limit the run to these codes; a blank box means no limit." />
    <table>
        <tr><td>Billing cycle</td><td><wx:EditBox ID="ebBillingCycle" runat="server" /></td></tr>
        <tr><td>Group</td><td><wx:EditBox ID="ebGroup" runat="server" /></td></tr>
        <tr><td>Subgroup</td><td><wx:EditBox ID="ebSubGroup" runat="server" /></td></tr>
        <tr><td>Account class</td><td><wx:EditBox ID="ebAccountClass" runat="server" /></td></tr>
        <tr><td>Account area</td><td><wx:EditBox ID="ebAccountArea" runat="server" /></td></tr>
    </table>
</wx:GroupArea>

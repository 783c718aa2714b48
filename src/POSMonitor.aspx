<%@ Page Language="C#" CodeFile="POSMonitor.aspx.cs" Inherits="POS_POSMonitor" %>
<html>
<body>
<form runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:DropDownList ID="ddlDates" runat="server" DataTextField="file_date" DataValueField="file_date" />
<asp:Button ID="btnExecute" runat="server" Text="Execute" OnClick="btnExecute_Click" />
<asp:Label ID="lblProgressBar" runat="server" />
<asp:Label ID="lblError" runat="server" />
<asp:Timer ID="Timer1" runat="server" Enabled="false" Interval="5000" OnTick="Timer1_Tick" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>

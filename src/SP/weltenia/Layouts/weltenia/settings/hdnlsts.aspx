<%@ Page Inherits="weltenia.SharePoint.List.Layouts.Settings.hdnlsts" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<h1><SharePoint:EncodedLiteral ID="EncodedLiteral1" Text="Hidden lists" runat="server" /></h1>
<% foreach (var list in Web.Lists) if (list.Hidden) { %>
<p><a href="MoreSettings.aspx?List=<%= list.ID %>"><%= list.RootFolder.Name %></a></p>
<% } %>

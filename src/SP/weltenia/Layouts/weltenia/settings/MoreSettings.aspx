<%@ Page Inherits="weltenia.SharePoint.List.MoreSettings" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<form runat="server">
<asp:Literal ID="ltmsg" runat="server" />
<p>Hide this list:
<asp:RadioButton ID="EnableListYes" GroupName="Hide" Text="Yes" runat="server" />
<asp:RadioButton ID="EnableListNo" GroupName="Hide" Text="No" runat="server" /></p>
<p><%= ListURL %><SharePoint:InputFormTextBox ID="txtListURL" runat="server" /></p>
<asp:Button ID="BtnSave" Text="Save" OnClick="BtnSave_Click" runat="server" />
</form>

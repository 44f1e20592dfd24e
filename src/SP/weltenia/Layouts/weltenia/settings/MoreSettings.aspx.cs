/*
 * A settings page for one SharePoint list, picked by the first value of the "List" query-string
 * parameter. On the first load it sets a Yes/No radio pair from the list's Hidden flag and fills a
 * text box with the root folder's name. On save it writes any change to Hidden, moves the root
 * folder if the name differs, and then redirects. The list is read once per request and cached in
 * m_List, so all members share the same SPList object.
 */
using System;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;

namespace weltenia.SharePoint.List
{
    public class MoreSettings : LayoutsPageBase
    {
        protected Literal ltmsg;
        protected System.Web.UI.UserControl ListURLSection;
        protected Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral2;
        protected FormattedStringWithListType FormattedStringWithListType4;
        protected InputFormTextBox txtListURL;
        protected System.Web.UI.UserControl ListHideSection;
        protected FormattedStringWithListType FormattedStringWithListType1;
        protected RadioButton EnableListYes;
        protected RadioButton EnableListNo;
        protected Button BtnSave;
        protected FormattedStringWithListType FormattedStringWithListType3;
        protected ClusteredDirectionalSeparatorArrow ClusteredDirectionalSeparatorArrow1;
        protected FormattedStringWithListType FormattedStringWithListType2;
        protected ClusteredDirectionalSeparatorArrow ClusteredDirectionalSeparatorArrow2;
        protected Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;
        private SPList m_List;
        protected SPList List
        {
            get
            {
                if (m_List == null)
                {
                    // Read once from the first "List" query-string value and then reused for the
                    // rest of the request.
                    m_List = Web.Lists.GetList(new Guid(Request.QueryString.GetValues("List")[0]), true);
                }
                return m_List;
            }
        }
        private string m_ListURL;
        protected string ListURL
        {
            get
            {
                if (m_ListURL == null)
                {
                    SPFolder _rootFolder = Web.Lists[new Guid(Request.QueryString.GetValues("List")[0])].RootFolder;
                    // Removes the folder name from the server-relative URL. For example,
                    // "/sites/a/Lists/Tasks" with name "Tasks" becomes "/sites/a/Lists/", which is
                    // then prefixed with Site.Url. Replace removes every occurrence of the name,
                    // not just the last one.
                    m_ListURL = Site.Url + _rootFolder.ServerRelativeUrl.Replace(_rootFolder.Name, "");
                }
                return m_ListURL;

            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This check must come before any use of List; otherwise GetValues returns null and
            // indexing [0] throws.
            ThrowIfNoListQueryString();
            PageTarget = List; //To map to permission page (Permission Visibility)
            // On postback, skip the fill so the user's choices are not overwritten with the stored
            // values.
            if (Page.IsPostBack) return;

            // The Yes radio mirrors Hidden directly: Checked is true when the list is hidden.
            EnableListYes.Checked = List.Hidden;
            EnableListNo.Checked = !EnableListYes.Checked;
            txtListURL.Text = List.RootFolder.Name;
            // The name box can be edited only while the list is hidden.
            if (List.Hidden == false) txtListURL.Enabled = false;
            else txtListURL.Enabled = true;
        }
        private void ThrowIfNoListQueryString()
        {
            string[] listValues = HttpContext.Current.Request.QueryString.GetValues("List");
            if (listValues == null || listValues.Length == 0)
            {
                throw new SPException(SPResource.GetString("InvalidQueryString", "List"));
            }
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string RedirectTo = "";

                // Update is called only when the radio choice differs from the stored Hidden flag.
                if (List.Hidden != EnableListYes.Checked)
                {
                    
                    List.Hidden = EnableListYes.Checked;
                    List.Update();
                    List.ParentWeb.Update();
                }
                if (List.Hidden == true) RedirectTo = List.ParentWebUrl;
                else RedirectTo = List.DefaultViewUrl;
                // The comparison ignores case, so changing only the case of the name does not move
                // the folder.
                if (List.RootFolder.Name.ToUpper() != txtListURL.Text.ToUpper())
                {
                    SPFolder _rootFolder = List.RootFolder;
                    int _nameIndex = _rootFolder.ServerRelativeUrl.LastIndexOf(_rootFolder.Name);
                    string _NewURL = _nameIndex >= 0
                        ? _rootFolder.ServerRelativeUrl.Substring(0, _nameIndex) + txtListURL.Text
                        : _rootFolder.ServerRelativeUrl.Replace(_rootFolder.Name, txtListURL.Text);
                    _rootFolder.MoveTo(_NewURL);
                    if (EnableListYes.Checked == false)
                        RedirectTo = _rootFolder.ServerRelativeUrl;

                }
                Response.Redirect(RedirectTo);
            }
            catch (Exception ex)
            {
                // Any failure is shown in ltmsg instead of being thrown.
                ltmsg.Text = ex.Message;
            }
        }
    }
}

/*
 * A layouts page whose load step only runs the base page's load; Page_Load has an empty body.
 */
using System;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;

namespace weltenia.SharePoint.List.Layouts.Settings
{
    public class hdnlsts : LayoutsPageBase
    {
        protected Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

// Stand-in for SharePoint Server: only the members the pages call. One web, whose lists
// are read for each request from App_Data/lists.txt, a line each: id, hidden, URL name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint
{
    public class SPException : Exception
    {
        public SPException(string message) : base(message) { }
    }

    public static class SPResource
    {
        /// <summary>
        /// Returns the name and the values joined with spaces, unlike SharePoint, which looks up a
        /// localized resource string.
        /// </summary>
        public static string GetString(string name, params object[] values) => name + " " + string.Join(" ", values);
    }

    public class SPSite
    {
        public string Url;
    }

    public class SPWeb
    {
        public SPListCollection Lists = new SPListCollection();
        private string m_Path = HttpContext.Current.Server.MapPath("~/App_Data/lists.txt");

        public SPWeb()
        {
            foreach (string[] f in File.ReadAllLines(m_Path).Select(l => l.Split(' ')))
                Lists.Add(new SPList { ID = new Guid(f[0]), Hidden = bool.Parse(f[1]), ParentWeb = this,
                    RootFolder = new SPFolder { Name = f[2], Web = this } });
        }

        public void Update() => File.WriteAllLines(m_Path, Lists.Select(l => l.ID + " " + l.Hidden + " " + l.RootFolder.Name));
    }

    public class SPListCollection : List<SPList>
    {
        public SPList this[Guid id] => GetList(id, true);
        /// <summary>
        /// The fetchMetadata argument is ignored in this stub; the list is found by a linear search
        /// on ID.
        /// </summary>
        public SPList GetList(Guid id, bool fetchMetadata) => Find(l => l.ID == id);
    }

    public class SPList
    {
        public Guid ID;
        public bool Hidden;
        public SPWeb ParentWeb;
        public SPFolder RootFolder;
        public string ParentWebUrl = "/";
        public string DefaultViewUrl => RootFolder.ServerRelativeUrl + "/AllItems.aspx";
        public void Update() => ParentWeb.Update();
    }

    public class SPFolder
    {
        public string Name;
        public SPWeb Web;
        public string ServerRelativeUrl => "/Lists/" + Name;

        public void MoveTo(string url)
        {
            string name = url.Substring(url.LastIndexOf('/') + 1);
            if (name == "") throw new SPException("The URL name is empty.");
            if (Web.Lists.Exists(l => l.RootFolder.Name.ToUpper() == name.ToUpper()))
                throw new SPException("Another list has the URL name " + name + ".");
            Name = name;
            Web.Update();
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    public class LayoutsPageBase : Page
    {
        private SPWeb m_Web;
        protected SPWeb Web => m_Web ?? (m_Web = new SPWeb());
        protected new SPSite Site => new SPSite { Url = Request.Url.GetLeftPart(UriPartial.Authority) };
        protected object PageTarget { get; set; }
    }

    public class InputFormTextBox : TextBox { }
    public class EncodedLiteral : Literal { }
    public class FormattedStringWithListType : Literal { }
    public class ClusteredDirectionalSeparatorArrow : Image { }
}

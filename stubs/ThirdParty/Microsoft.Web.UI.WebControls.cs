// Stand-in for the IE WebControls TreeView/TreeNode (Microsoft.Web.UI.WebControls, which can't be had).
// The tree renders the nodes it is given as nested <ul><li> lists of links: children only under
// expanded nodes, ImageUrl/ExpandedImageUrl as the node icon, DefaultStyle on every node,
// SelectedStyle on the node whose index is SelectedNodeIndex, HoverStyle as a :hover rule.
// A node's index is its position path, e.g. "0.2.1". The tree is rebuilt by its page on every
// request, so nodes are not kept in view state.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
namespace Microsoft.Web.UI.WebControls
{
    public class CssCollection
    {
        readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        public void Add(string name, string value) => items.Add(new KeyValuePair<string, string>(name, value));
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var i in items) sb.Append(i.Key).Append(':').Append(i.Value).Append(';');
            return sb.ToString();
        }
    }

    public class TreeNodeCollection : IEnumerable
    {
        readonly List<TreeNode> nodes = new List<TreeNode>();
        readonly TreeNode owner;
        internal TreeNodeCollection(TreeNode owner) { this.owner = owner; }
        public int Count => nodes.Count;
        public TreeNode this[int index] => nodes[index];
        public void Add(TreeNode n) { n.parent = owner; n.index = nodes.Count; nodes.Add(n); }
        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    public class TreeView : System.Web.UI.WebControls.WebControl
    {
        public TreeView() : base(HtmlTextWriterTag.Div) { }
        public TreeNodeCollection Nodes { get; } = new TreeNodeCollection(null);
        public string SelectedNodeIndex { get; set; }
        public string ImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public CssCollection DefaultStyle { get; } = new CssCollection();
        public CssCollection HoverStyle { get; } = new CssCollection();
        public CssCollection SelectedStyle { get; } = new CssCollection();

        protected override void RenderContents(HtmlTextWriter w)
        {
            string hover = HoverStyle.ToString();
            if (hover != "") w.Write("<style type=\"text/css\">#" + ClientID + " a:hover{" + hover + "}</style>");
            RenderNodes(w, Nodes);
        }

        void RenderNodes(HtmlTextWriter w, TreeNodeCollection nodes)
        {
            if (nodes.Count == 0) return;
            w.Write("<ul>");
            foreach (TreeNode n in nodes)
            {
                string style = DefaultStyle.ToString() + (n.GetNodeIndex() == SelectedNodeIndex ? SelectedStyle.ToString() : "");
                w.Write("<li" + (n.ID != null ? " id=\"" + HttpUtility.HtmlAttributeEncode(ClientID + "_" + n.ID) + "\"" : "") + ">");
                string icon = n.Expanded && !string.IsNullOrEmpty(ExpandedImageUrl) ? ExpandedImageUrl : ImageUrl;
                if (!string.IsNullOrEmpty(icon)) w.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(icon)) + "\" alt=\"\" /> ");
                // Text is markup; a text that already holds its own link is not wrapped in another.
                bool link = !string.IsNullOrEmpty(n.NavigateUrl) && n.Text.IndexOf("<a ", System.StringComparison.OrdinalIgnoreCase) < 0;
                if (link) w.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(n.NavigateUrl) + "\"" + (style != "" ? " style=\"" + HttpUtility.HtmlAttributeEncode(style) + "\"" : "") + ">" + n.Text + "</a>");
                else w.Write("<span" + (style != "" ? " style=\"" + HttpUtility.HtmlAttributeEncode(style) + "\"" : "") + ">" + n.Text + "</span>");
                if (n.Expanded) RenderNodes(w, n.Nodes);
                w.Write("</li>");
            }
            w.Write("</ul>");
        }
    }

    public class TreeNode
    {
        internal TreeNode parent; internal int index = -1;
        public TreeNode() { Nodes = new TreeNodeCollection(this); }
        public string Text { get; set; } = "";
        public string ID { get; set; }
        public string NavigateUrl { get; set; }
        public bool Expanded { get; set; }
        public TreeNodeCollection Nodes { get; }
        /// <summary>Position path from the root collection, e.g. "0.2.1".</summary>
        public string GetNodeIndex() => parent == null ? index.ToString() : parent.GetNodeIndex() + "." + index;
    }
}

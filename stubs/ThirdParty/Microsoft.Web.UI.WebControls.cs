// Stand-in for a third-party component that no registry serves (see README).
using System;
using System.Data;
namespace Microsoft.Web.UI.WebControls
{
    public class CssCollection { public void Add(string name, string value) { } }
    public class TreeNodeCollection { public void Add(TreeNode n) { } }
    public class TreeView : System.Web.UI.WebControls.WebControl
    {
        public TreeNodeCollection Nodes { get; } = new TreeNodeCollection();
        public string SelectedNodeIndex { get; set; }
        public string ImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public CssCollection DefaultStyle { get; } = new CssCollection();
        public CssCollection HoverStyle { get; } = new CssCollection();
        public CssCollection SelectedStyle { get; } = new CssCollection();
    }
    public class TreeNode
    {
        public string Text { get; set; } public string ID { get; set; } public string NavigateUrl { get; set; }
        public bool Expanded { get; set; }
        public TreeNodeCollection Nodes { get; } = new TreeNodeCollection();
        public string GetNodeIndex() => "";
    }
}

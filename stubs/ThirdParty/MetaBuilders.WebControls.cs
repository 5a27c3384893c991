// Stand-in for a third-party component that no registry serves (see README).
using System;
using System.Data;
namespace MetaBuilders.WebControls { public class UpDown : System.Web.UI.WebControls.TextBox { } }

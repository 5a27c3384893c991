// Stand-in for the ASP.NET mobile controls (System.Web.UI.MobileControls in System.Web.Mobile):
// Mono's System.Web.Mobile.dll holds no types. Plain HTML: a MobilePage renders only its active
// Form (the first one, until code makes another Visible); a Form is a server form; a Label is
// text, a TextBox an input, a Command a submit button raising Click on postback. Label and
// Command take their text from their markup content, as mobile markup writes it.
// Markup: <%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="ThirdParty" %>
using System;
using System.Web;
using System.Web.UI;
namespace System.Web.Mobile { internal class __e { } } // the namespace callers import
namespace System.Web.UI.MobileControls
{
    public class MobilePage : System.Web.UI.Page
    {
        /// <summary>The form shown; the first form unless code made another one Visible (kept across postbacks).</summary>
        public Form ActiveForm
        {
            get
            {
                Form first = null;
                foreach (Control c in Controls)
                    if (c is Form f) { if ((string)ViewState["ActiveForm"] == f.ID) return f; if (first == null) first = f; }
                return first;
            }
            set => ViewState["ActiveForm"] = value?.ID;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Response.ContentEncoding.WebName + "\" /></head><body>");
            ActiveForm?.RenderControl(writer);
            writer.Write("</body></html>");
        }
    }

    public class Form : System.Web.UI.HtmlControls.HtmlForm
    {
        public override bool Visible
        {
            get => base.Visible && (!(Page is MobilePage p) || p.ActiveForm == this);
            set { base.Visible = value; if (value && Page is MobilePage p) p.ActiveForm = this; }
        }
    }

    [ParseChildren(false)]
    public class Label : System.Web.UI.WebControls.Label
    {
        protected override void AddParsedSubObject(object obj) { if (obj is LiteralControl l) Text += l.Text.Trim(); }
        protected override void Render(HtmlTextWriter writer) => writer.Write(HttpUtility.HtmlEncode(Text) + "<br />");
    }

    public class TextBox : System.Web.UI.WebControls.TextBox
    {
        /// <summary>Renders as a password input (markup attribute Password="True").</summary>
        public bool Password
        {
            get => TextMode == System.Web.UI.WebControls.TextBoxMode.Password;
            set => TextMode = value ? System.Web.UI.WebControls.TextBoxMode.Password : System.Web.UI.WebControls.TextBoxMode.SingleLine;
        }
        protected override void Render(HtmlTextWriter writer) { base.Render(writer); writer.Write("<br />"); }
    }

    [ParseChildren(false)]
    public class Command : System.Web.UI.WebControls.Button
    {
        protected override void AddParsedSubObject(object obj) { if (obj is LiteralControl l) Text += l.Text.Trim(); }
        protected override void Render(HtmlTextWriter writer) { base.Render(writer); writer.Write("<br />"); }
    }
}

// Stand-in for MetaBuilders.WebControls.UpDown (a third-party numeric up/down box no registry serves):
// a TextBox (posted value in Text, kept in view state) that renders as an HTML number input.
using System.Web.UI;
namespace MetaBuilders.WebControls
{
    public class UpDown : System.Web.UI.WebControls.TextBox
    {
        protected override void Render(HtmlTextWriter writer)
        {
            Page?.ClientScript.RegisterForEventValidation(UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "number");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (ControlStyleCreated) ControlStyle.AddAttributesToRender(writer, this);
            Attributes.AddAttributes(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}

/*
 * Lets an administrator edit and preview the CSS settings of one site style, which are stored as
 * XML in style/<stylename>/gmycss.xml. On every request the style name is read from the query
 * string, and the response ends if the name is empty or does not resolve to a folder under the
 * style folder. On the first request the form is filled from the XML through
 * ctables.lanvoza_xml_get. Dropdown change handlers then reload the fields for the chosen CSS
 * class, preview buttons redraw the sample label or table through Viewfont and Viewbg, and update
 * buttons write the values back with lanvoza_xml_set. Background images are uploaded into
 * cssimages/TEMP and moved into cssimages when saved, and a separate button turns the XML into
 * GMycss.css.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;

namespace lanvoza.NET.hishopadministrator {
    /// <summary>
    /// Code-behind page whose handlers share the private stylename field and build every XML and
    /// image path from it as ../style/&lt;stylename&gt;/...; each handler creates its own ctables
    /// instance for reading or writing.
    /// </summary>
    public class set_pagecss : System.Web.UI.Page {
        // html控件声明
        protected System.Web.UI.WebControls.DropDownList fontcss;
        protected System.Web.UI.WebControls.Button button1;
        protected System.Web.UI.WebControls.Button upfontcss;
        protected System.Web.UI.WebControls.Button upbkcss;
        protected System.Web.UI.WebControls.TextBox color;
        protected System.Web.UI.WebControls.TextBox font_size;
        protected System.Web.UI.WebControls.DropDownList font_weight;
        protected System.Web.UI.WebControls.DropDownList text_decoration;
        protected System.Web.UI.WebControls.TextBox background_color;
        protected System.Web.UI.WebControls.TextBox background_image;
        protected System.Web.UI.WebControls.Label viewfont;
        protected System.Web.UI.WebControls.Button ylfont;
        protected System.Web.UI.HtmlControls.HtmlTable viewtables;
        protected System.Web.UI.WebControls.Button ylbk;
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected System.Web.UI.WebControls.Label err;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Button upxml2css;
        protected System.Web.UI.WebControls.TextBox MARGIN_TOP;
        protected System.Web.UI.WebControls.TextBox MARGIN_LEFT;
        protected System.Web.UI.WebControls.TextBox MARGIN_BOTTOM;
        protected System.Web.UI.WebControls.TextBox MARGIN_RIGHT;
        protected System.Web.UI.WebControls.Button upbian;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator5;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator7;
        protected System.Web.UI.WebControls.DropDownList bkcss;
        /// <summary>
        /// Holds the background image path as last read from the XML. Label text persists across
        /// postbacks, so upbkcss_Click can compare it with the text box to tell whether a new image
        /// was chosen and which old file to remove.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldbackground_image;
        protected System.Web.UI.WebControls.TextBox goodsimageborder;
        protected System.Web.UI.WebControls.TextBox goodsimageyinying;
        protected System.Web.UI.WebControls.TextBox goodsimagebackgroundcolor;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator8;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator9;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator10;
        protected System.Web.UI.WebControls.Button upimageborder;
        protected System.Web.UI.WebControls.Button ylimageborder;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator11;
        protected System.Web.UI.WebControls.TextBox goodsimagebordercolor2;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator12;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator15;
        protected System.Web.UI.WebControls.TextBox righttablestyle_background_color;
        protected System.Web.UI.WebControls.TextBox righttablestyle_border;
        protected System.Web.UI.WebControls.Button uprighttablestyle;
        protected System.Web.UI.WebControls.Button ylrighttablestyle;
        protected System.Web.UI.WebControls.RadioButtonList selectrightorleft;
        protected System.Web.UI.WebControls.DropDownList biaoticss;
        protected System.Web.UI.WebControls.TextBox filter;
        protected System.Web.UI.WebControls.DropDownList filterlist;
        protected System.Web.UI.WebControls.Button ylfilter;
        protected System.Web.UI.WebControls.Button upfilter;
        protected System.Web.UI.WebControls.Label viewfifle;
        /// <summary>
        /// Style folder name taken from the query string. It is not kept in view state, so
        /// Page_Load sets it on every request before the control event handlers that depend on it
        /// run.
        /// </summary>
        private string stylename;

        private void Page_Load(object sender, System.EventArgs e) {
            // A missing or empty name ends the response, so no handler runs with stylename unset.
            if (Request.QueryString["stylename"] != null && Request.QueryString["stylename"] != "") {
                stylename = Request.QueryString["stylename"];
            } else {
                Response.End();
            }

            // Requires ../style/<name> to resolve strictly below the style folder; a name that
            // resolves to the style folder itself or above it ends the response here.
            if (!IsInFolder(Server.MapPath("../style/" + stylename), Server.MapPath("../style/"))) {
                Response.End();
            }

            // Only the first request fills the form; on postbacks the controls keep the user's
            // edits through view state, and the handlers below reload only what they need.
            if (!this.Page.IsPostBack) {
                lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
                //取css信息
                color.Text = dt.lanvoza_xml_get("color", "../style/" + stylename + "/gmycss.xml", "body");
                font_size.Text = dt.lanvoza_xml_get("font-size", "../style/" + stylename + "/gmycss.xml", "body");

                // The XML value is fetched twice, once to test and once to select; a weight
                // missing from the list leaves the dropdown's default selection in place.
                if (font_weight.Items.FindByValue(dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", "body")) != null) {
                    font_weight.Items.FindByValue(dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", "body")).Selected = true;
                }

                // An unknown or empty decoration falls back to the first list item, so the later
                // SelectedItem read is never null.
                if (text_decoration.Items.FindByValue(dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", "body")) != null) {
                    text_decoration.Items.FindByValue(dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", "body")).Selected = true;
                } else {
                    text_decoration.Items[0].Selected = true;
                }


                // Greedy capture of everything between url( and the last closing parenthesis. For
                // example, url(cssimages/bg.gif) gives cssimages/bg.gif.
                String pattern = "url\\((?<ok>.*)\\)";

                Regex r = new Regex(pattern);
                Match m = r.Match(dt.lanvoza_xml_get("background-image", "../style/" + stylename + "/gmycss.xml", "body"));
                string c1 = m.Result("${ok}");

                background_image.Text = c1;

                // Remember the loaded path so that a later save can detect whether the user picked
                // a different image.
                oldbackground_image.Text = background_image.Text;

                background_color.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", "body");
                
                //给查看区域附值
                String fontcolor = color.Text.ToLower();
                String fontsize = font_size.Text.ToLower();
                // Values are lowercased so that Viewfont's exact comparisons with bold, underline
                // and the other keywords match.
                String fontweight = font_weight.SelectedItem.Value.ToLower();
                String fontdecoration = text_decoration.SelectedItem.Value.ToLower();

                Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfont);

                String bgcolor = background_color.Text;
                String bgimage = background_image.Text;
                Viewbg(bgcolor, bgimage);

                // Margins are always read from and written to the body class only.
                MARGIN_TOP.Text = dt.lanvoza_xml_get("MARGIN-TOP", "../style/" + stylename + "/gmycss.xml", "body");
                MARGIN_BOTTOM.Text = dt.lanvoza_xml_get("MARGIN-BOTTOM", "../style/" + stylename + "/gmycss.xml", "body");
                MARGIN_LEFT.Text = dt.lanvoza_xml_get("MARGIN-LEFT", "../style/" + stylename + "/gmycss.xml", "body");
                MARGIN_RIGHT.Text = dt.lanvoza_xml_get("MARGIN-RIGHT", "../style/" + stylename + "/gmycss.xml", "body");

                // Borders are stored as "1px solid <colour>". Stripping that prefix leaves only
                // the colour for editing, and the save handlers add it back.
                goodsimageborder.Text = dt.lanvoza_xml_get("border", "../style/" + stylename + "/gmycss.xml", "goodsimageborder").Replace("1px solid ", "");
                goodsimageyinying.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", "goodsimageyinying");
                goodsimagebackgroundcolor.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", "goodsimagebackgroundcolor");
                // The goodsimagebackgroundcolor class carries both a background colour and a
                // border, which are loaded into two separate boxes.
                goodsimagebordercolor2.Text = dt.lanvoza_xml_get("border", "../style/" + stylename + "/gmycss.xml", "goodsimagebackgroundcolor").Replace("1px solid ", "");

                righttablestyle_border.Text = dt.lanvoza_xml_get("border", "../style/" + stylename + "/gmycss.xml", "righttablestyle").Replace("1px solid ", "");
                righttablestyle_background_color.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", "righttablestyle");

                // The title preview and filter box use whichever class biaoticss has selected by
                // default on the first load.
                fontcolor = dt.lanvoza_xml_get("color", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
                fontsize = dt.lanvoza_xml_get("font-size", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
                fontweight = dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
                fontdecoration = dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();

                Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfifle);
                filter.Text = dt.lanvoza_xml_get("filter", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue);
                // Runs data binding for the page and all its controls once the fields are filled.
                this.DataBind();
            }
        }

        /// <summary>
        /// Applies a colour, size, weight and text decoration, given as CSS strings, to a preview
        /// label. ColorTranslator.FromHtml parses the colour and FontUnit.Parse parses the size.
        /// </summary>
        private void Viewfont(string c1, string c2, string c3, string c4, System.Web.UI.WebControls.Label mylabel) {
            mylabel.ForeColor = System.Drawing.ColorTranslator.FromHtml(c1);
            mylabel.Font.Size = FontUnit.Parse(c2);
            // Only the exact word bold sets bold, so a numeric weight such as 700 previews as
            // normal.
            if (c3 == "bold") {
                mylabel.Font.Bold = true;
            } else {
                mylabel.Font.Bold = false;
            }
            // Each known decoration sets at most one of the three flags. A value outside these
            // five cases, for example blink, leaves the label's flags as they were.
            switch (c4) {
                case "underline":
                    mylabel.Font.Underline = true;
                    mylabel.Font.Overline = false;
                    mylabel.Font.Strikeout = false;
                    break;
                case "overline":
                    mylabel.Font.Underline = false;
                    mylabel.Font.Overline = true;
                    mylabel.Font.Strikeout = false;
                    break;
                case "line-through":
                    mylabel.Font.Underline = false;
                    mylabel.Font.Overline = false;
                    mylabel.Font.Strikeout = true;
                    break;
                case "none":
                    mylabel.Font.Underline = false;
                    mylabel.Font.Overline = false;
                    mylabel.Font.Strikeout = false;
                    break;
                case "":
                    mylabel.Font.Underline = false;
                    mylabel.Font.Overline = false;
                    mylabel.Font.Strikeout = false;
                    break;
            }
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath, so any .. segments are collapsed, and tests
        /// case-insensitively whether the path starts with the folder plus a separator.
        /// </summary>
        private static bool IsInFolder(string path, string folder) {
            string root = System.IO.Path.GetFullPath(folder);
            // The trailing separator stops a sibling such as C:\site\styles\x from matching
            // C:\site\style, and means the folder itself does not count as inside.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) {
                root += System.IO.Path.DirectorySeparatorChar;
            }
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Shows a background colour and image on the preview table without saving anything.
        /// </summary>
        private void Viewbg(string c1, string c2) {
            viewtables.BgColor = c1;
            // The image path is taken as relative to the style folder, which is the form the
            // background image box holds.
            viewtables.Attributes.Add("background", "../style/" + stylename + "/" + c2);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent attaches every handler, including Page_Load, before the base class
        /// continues initialization.
        /// </summary>
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.fontcss.SelectedIndexChanged += new System.EventHandler(this.fontcss_SelectedIndexChanged);
            this.ylfont.Click += new System.EventHandler(this.ylfont_Click);
            this.upfontcss.Click += new System.EventHandler(this.upfontcss_Click);
            this.bkcss.SelectedIndexChanged += new System.EventHandler(this.bkcss_SelectedIndexChanged);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.ylbk.Click += new System.EventHandler(this.ylbk_Click);
            this.upbkcss.Click += new System.EventHandler(this.upbkcss_Click);
            this.biaoticss.SelectedIndexChanged += new System.EventHandler(this.biaoticss_SelectedIndexChanged);
            this.filterlist.SelectedIndexChanged += new System.EventHandler(this.filterlist_SelectedIndexChanged);
            this.ylfilter.Click += new System.EventHandler(this.ylfilter_Click);
            this.upfilter.Click += new System.EventHandler(this.upfilter_Click);
            this.ylimageborder.Click += new System.EventHandler(this.ylimageborder_Click);
            this.upimageborder.Click += new System.EventHandler(this.upimageborder_Click);
            this.selectrightorleft.SelectedIndexChanged += new System.EventHandler(this.selectrightorleft_SelectedIndexChanged);
            this.ylrighttablestyle.Click += new System.EventHandler(this.ylrighttablestyle_Click);
            this.uprighttablestyle.Click += new System.EventHandler(this.uprighttablestyle_Click);
            this.upbian.Click += new System.EventHandler(this.upbian_Click);
            this.upxml2css.Click += new System.EventHandler(this.upxml2css_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Previews the font fields as typed, without writing to the XML, and hides any earlier
        /// status message.
        /// </summary>
        private void ylfont_Click(object sender, System.EventArgs e) {
            //给查看区域附值
            String fontcolor = color.Text.ToLower();
            String fontsize = font_size.Text.ToLower();
            String fontweight = font_weight.SelectedItem.Value.ToLower();
            String fontdecoration = text_decoration.SelectedItem.Value.ToLower();
            Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfont);
            err.Visible = false;
        }

        /// <summary>
        /// Previews the background colour and image as typed, without saving, and hides the status
        /// message.
        /// </summary>
        private void ylbk_Click(object sender, System.EventArgs e) {

            String bgcolor = background_color.Text;
            String bgimage = background_image.Text;
            Viewbg(bgcolor, bgimage);
            err.Visible = false;
        }

        /// <summary>
        /// Loads the colour, size, weight and decoration of the newly chosen font class from the
        /// XML and refreshes the font preview.
        /// </summary>
        private void fontcss_SelectedIndexChanged(object sender, System.EventArgs e) {
            //选中的csslabel
            String csslabel = fontcss.SelectedItem.Value;

            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            //取css信息
            color.Text = dt.lanvoza_xml_get("color", "../style/" + stylename + "/gmycss.xml", csslabel);
            font_size.Text = dt.lanvoza_xml_get("font-size", "../style/" + stylename + "/gmycss.xml", csslabel);

            // Clears the current selection first, because a DropDownList with two selected items
            // throws when it is rendered.
            font_weight.SelectedItem.Selected = false;

            if (font_weight.Items.FindByValue(dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", csslabel)) != null) {
                font_weight.Items.FindByValue(dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", csslabel)).Selected = true;
            } else {
                // A weight not found in the list falls back to the second item. Decoration, by
                // contrast, falls back to the first.
                font_weight.Items[1].Selected = true;
            }

            // Same deselection step as for the weight, for the same reason.
            text_decoration.SelectedItem.Selected = false;

            if (text_decoration.Items.FindByValue(dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", csslabel)) == null) {
                text_decoration.Items[0].Selected = true;
            } else {
                text_decoration.Items.FindByValue(dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", csslabel)).Selected = true;
            }

            //给查看区域附值
            String fontcolor = color.Text.ToLower();
            String fontsize = font_size.Text.ToLower();
            String fontweight = font_weight.SelectedItem.Value.ToLower();
            String fontdecoration = text_decoration.SelectedItem.Value.ToLower();
            Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfont);
        }

        /// <summary>
        /// Loads the background image and colour of the chosen background class and refreshes the
        /// background preview.
        /// </summary>
        private void bkcss_SelectedIndexChanged(object sender, System.EventArgs e) {
            //选中的csslabel
            String csslabel = bkcss.SelectedItem.Value;

            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            //取css信息

            String pattern = "url\\((?<ok>.*)\\)";

            Regex r = new Regex(pattern);
            Match m = r.Match(dt.lanvoza_xml_get("background-image", "../style/" + stylename + "/gmycss.xml", csslabel));
            string c1 = m.Result("${ok}");

            background_image.Text = c1;

            // Resets the baseline, so that switching classes does not look like picking a new
            // image when the class is saved.
            oldbackground_image.Text = background_image.Text;

            background_color.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", csslabel);

            String bgcolor = background_color.Text;
            String bgimage = background_image.Text;
            Viewbg(bgcolor, bgimage);
        }

        /// <summary>
        /// Saves the four font fields into the selected class in the XML, then refreshes the
        /// preview and reports success using the class's display text.
        /// </summary>
        private void upfontcss_Click(object sender, System.EventArgs e) {
            //选中的csslabel
            String csslabel = fontcss.SelectedItem.Value;

            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();

            dt.lanvoza_xml_set("color", color.Text, "../style/" + stylename + "/gmycss.xml", csslabel);
            dt.lanvoza_xml_set("font-size", font_size.Text, "../style/" + stylename + "/gmycss.xml", csslabel);
            dt.lanvoza_xml_set("font-weight", font_weight.SelectedItem.Value, "../style/" + stylename + "/gmycss.xml", csslabel);
            dt.lanvoza_xml_set("text-decoration", text_decoration.SelectedItem.Value, "../style/" + stylename + "/gmycss.xml", csslabel);

            // These three classes each have a companion <class>_td class. It receives the same
            // colour, size and weight, but its text-decoration is always written as empty.
            if (csslabel == "pagetop_goodstypefont" || csslabel == "pagetop_goodstype2font" || csslabel == "pagetop_goodstype3font") {
                dt.lanvoza_xml_set("color", color.Text, "../style/" + stylename + "/gmycss.xml", csslabel + "_td");
                dt.lanvoza_xml_set("font-size", font_size.Text, "../style/" + stylename + "/gmycss.xml", csslabel + "_td");
                dt.lanvoza_xml_set("font-weight", font_weight.SelectedItem.Value, "../style/" + stylename + "/gmycss.xml", csslabel + "_td");
                dt.lanvoza_xml_set("text-decoration", "", "../style/" + stylename + "/gmycss.xml", csslabel + "_td");
            }

            // The body font size is also copied into the table class.
            if (fontcss.SelectedValue == "body") {
                dt.lanvoza_xml_set("font-size", font_size.Text, "../style/" + stylename + "/gmycss.xml", "table");
            }

            //给查看区域附值
            String fontcolor = color.Text.ToLower();
            String fontsize = font_size.Text.ToLower();
            String fontweight = font_weight.SelectedItem.Value.ToLower();
            String fontdecoration = text_decoration.SelectedItem.Value.ToLower();
            Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfont);
            err.Visible = true;
            err.Text = "修改" + fontcss.SelectedItem.Text + "成功!";
        }

        /// <summary>
        /// Saves the selected background class. A changed image path is first settled on disk and
        /// in the file table, then the XML is written, and then the TEMP upload folder is emptied.
        /// </summary>
        private void upbkcss_Click(object sender, System.EventArgs e) {
            lanvoza.NET.shop.shopfanction msg = new lanvoza.NET.shop.shopfanction();
            // The image counts as newly chosen only when its path differs from the loaded one,
            // resolves inside this style's folder and exists. Such a file is moved into cssimages
            // under its own file name.
            if (background_image.Text != oldbackground_image.Text && IsInFolder(Server.MapPath("../style/" + stylename + "/" + background_image.Text), Server.MapPath("../style/" + stylename + "/")) && System.IO.File.Exists(Server.MapPath("../style/" + stylename + "/" + background_image.Text))) {
                System.IO.File.Move(Server.MapPath("../style/" + stylename + "/" + background_image.Text), Server.MapPath("../style/" + stylename + "/cssimages/" + System.IO.Path.GetFileName(Server.MapPath("../" + background_image.Text))));
                // The box now points at the moved file. For example, cssimages/temp/123.gif
                // becomes cssimages/123.gif.
                background_image.Text = "cssimages/" + System.IO.Path.GetFileName(Server.MapPath("../" + background_image.Text));
                // Repoints the file record from its TEMP url to the new one; single quotes are
                // doubled before the values are placed in the SQL text.
                msg.fanctiondatabase("update lanvoza_file set fileurl='" + background_image.Text.Replace("'", "''") + "' where fileurl='cssimages/TEMP/" + System.IO.Path.GetFileName(Server.MapPath(background_image.Text)).Replace("'", "''") + "'");
            } else if (background_image.Text != oldbackground_image.Text) {
                // A changed path that fails those checks is cleared, so the class is saved with an
                // empty url().
                background_image.Text = "";
            }
            // Runs after the move and compares the final path with the old one. Any change,
            // including clearing the path, deletes the old image if it lies inside the style
            // folder and exists.
            if (background_image.Text != oldbackground_image.Text && IsInFolder(Server.MapPath("../style/" + stylename + "/" + oldbackground_image.Text), Server.MapPath("../style/" + stylename + "/")) && System.IO.File.Exists(Server.MapPath("../style/" + stylename + "/" + oldbackground_image.Text))) {
                System.IO.File.Delete(Server.MapPath("../style/" + stylename + "/" + oldbackground_image.Text));
            }

            //选中的csslabel
            String csslabel = bkcss.SelectedItem.Value;
            lanvoza.NET.tables.ctables dtlabel = new lanvoza.NET.tables.ctables();
            // Saved as url(<path>), the same form the regex in Page_Load and
            // bkcss_SelectedIndexChanged strips off again.
            dtlabel.lanvoza_xml_set("background-image", "url(" + background_image.Text + ")", "../style/" + stylename + "/gmycss.xml", csslabel);
            dtlabel.lanvoza_xml_set("background-color", background_color.Text, "../style/" + stylename + "/gmycss.xml", csslabel);

            String bgcolor = background_color.Text;
            String bgimage = background_image.Text;
            Viewbg(bgcolor, bgimage);
            // Any uploads still in TEMP, including ones that were never saved, are deleted from
            // disk and from the file table. The chosen image was already moved out above, so it is
            // not lost here.
            if (System.IO.Directory.Exists(Server.MapPath("../style/" + stylename + "/cssimages/TEMP/"))) {
                String[] da = System.IO.Directory.GetFiles(Server.MapPath("../style/" + stylename + "/cssimages/TEMP/"));
                foreach (string mypath in da) {
                    System.IO.File.Delete(mypath);
                    msg.fanctiondatabase("delete lanvoza_file where fileurl='style/" + stylename.Replace("'", "''") + "/cssimages/TEMP/" + System.IO.Path.GetFileName(mypath).Replace("'", "''") + "'");
                }
            }
            err.Visible = true;
            err.Text = "修改" + bkcss.SelectedItem.Text + "成功!";
        }

        /// <summary>
        /// Uploads a background image into this style's TEMP folder and puts its path in the image
        /// box; nothing is saved until the background update button is clicked.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e) {
            //上传文件按钮
            lanvoza.NET.tables.ctables tf = new lanvoza.NET.tables.ctables();
            // The TEMP folder is removed only file by file in upbkcss_Click, but it is recreated
            // here in case it does not exist.
            if (!System.IO.Directory.Exists(Server.MapPath("../style/" + stylename + "/cssimages/TEMP"))) {
                System.IO.Directory.CreateDirectory(Server.MapPath("../style/" + stylename + "/cssimages/TEMP"));
            }
            // gif is passed to upimage as the file type. A returned string that begins with style
            // is treated as the stored path; anything else is shown as the error text.
            String returnstring = tf.upimage(File1, "gif", "style/" + stylename + "/cssimages/temp");
            if (returnstring.Substring(0, 5) == "style") {
                //随机产生的文件目录
                returnstring = returnstring.Replace("style/" + stylename + "/", "");
                // Because this now differs from oldbackground_image, upbkcss_Click will treat it
                // as a new image to move.
                background_image.Text = returnstring;
                err.Visible = true;
                err.Text = "上传图片成功";
            } else {
                err.Visible = true;
                err.Text = "上传图片时出现以下错误:<br>" + returnstring;
            }
        }

        /// <summary>
        /// Generates GMycss.css in the style folder from gmycss.xml. A return value of exactly ok
        /// means success; any other return value is shown as the error.
        /// </summary>
        private void upxml2css_Click(object sender, System.EventArgs e) {
            err.Visible = true;
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            String returnstring = dt.lanvoza_xml2css("../style/" + stylename + "/gmycss.xml", "../style/" + stylename + "/GMycss.css");
            if (returnstring == "ok") {
                err.Text = "更新CSS样式表成功！";
            } else {
                err.Text = "在更新CSS样式表时出现了以下错误:<br>" + returnstring;
            }
        }

        /// <summary>
        /// Writes the four trimmed margin boxes into the body class of the XML; empty boxes are
        /// written as empty values.
        /// </summary>
        private void upbian_Click(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            dt.lanvoza_xml_set("MARGIN-TOP", MARGIN_TOP.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "body");
            dt.lanvoza_xml_set("MARGIN-BOTTOM", MARGIN_BOTTOM.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "body");
            dt.lanvoza_xml_set("MARGIN-LEFT", MARGIN_LEFT.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "body");
            dt.lanvoza_xml_set("MARGIN-RIGHT", MARGIN_RIGHT.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "body");
            err.Visible = true;
            err.Text = "修改页边距成功!";
        }

        /// <summary>
        /// Preview only. It reruns page data binding without writing to the XML.
        /// </summary>
        private void ylimageborder_Click(object sender, System.EventArgs e) {
            this.DataBind();
        }

        /// <summary>
        /// Saves the product image styles. Border colours are stored with the 1px solid prefix that
        /// Page_Load strips off, and goodsimagebackgroundcolor receives both a background colour
        /// and a border.
        /// </summary>
        private void upimageborder_Click(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            dt.lanvoza_xml_set("border", "1px solid " + goodsimageborder.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "goodsimageborder");
            dt.lanvoza_xml_set("background-color", goodsimageyinying.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "goodsimageyinying");
            dt.lanvoza_xml_set("background-color", goodsimagebackgroundcolor.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "goodsimagebackgroundcolor");
            dt.lanvoza_xml_set("border", "1px solid " + goodsimagebordercolor2.Text.Trim(), "../style/" + stylename + "/gmycss.xml", "goodsimagebackgroundcolor");
            err.Visible = true;
            err.Text = "修改商品图片背景表格样式成功!";
        }

        /// <summary>
        /// Preview only. It reruns page data binding without saving.
        /// </summary>
        private void ylrighttablestyle_Click(object sender, System.EventArgs e) {
            this.DataBind();
        }

        /// <summary>
        /// The radio list's selected value names the CSS class being written, so the same two boxes
        /// edit whichever table style is chosen.
        /// </summary>
        private void uprighttablestyle_Click(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            dt.lanvoza_xml_set("border", "1px solid " + righttablestyle_border.Text.Trim(), "../style/" + stylename + "/gmycss.xml", selectrightorleft.SelectedItem.Value);
            dt.lanvoza_xml_set("background-color", righttablestyle_background_color.Text.Trim(), "../style/" + stylename + "/gmycss.xml", selectrightorleft.SelectedItem.Value);
            err.Visible = true;
            err.Text = "修改表格样式成功!";
        }

        /// <summary>
        /// Reloads the border colour, with its 1px solid prefix removed, and the background colour
        /// for the newly chosen table class.
        /// </summary>
        private void selectrightorleft_SelectedIndexChanged(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            righttablestyle_border.Text = dt.lanvoza_xml_get("border", "../style/" + stylename + "/gmycss.xml", selectrightorleft.SelectedItem.Value).Replace("1px solid ", "");
            righttablestyle_background_color.Text = dt.lanvoza_xml_get("background-color", "../style/" + stylename + "/gmycss.xml", selectrightorleft.SelectedItem.Value);
            this.DataBind();
        }

        /// <summary>
        /// Previews the chosen title class in the viewfifle label, reading straight from the XML
        /// rather than from the form, and loads that class's filter text.
        /// </summary>
        private void biaoticss_SelectedIndexChanged(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            string fontcolor = dt.lanvoza_xml_get("color", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
            string fontsize = dt.lanvoza_xml_get("font-size", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
            string fontweight = dt.lanvoza_xml_get("font-weight", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();
            string fontdecoration = dt.lanvoza_xml_get("text-decoration", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue).ToLower();

            Viewfont(fontcolor, fontsize, fontweight, fontdecoration, viewfifle);
            filter.Text = dt.lanvoza_xml_get("filter", "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue);
            this.DataBind();
        }

        /// <summary>
        /// Preview only. The filter is rebound, not saved.
        /// </summary>
        private void ylfilter_Click(object sender, System.EventArgs e) {
            this.DataBind();
        }

        /// <summary>
        /// Writes the filter box into the title class currently chosen in biaoticss.
        /// </summary>
        private void upfilter_Click(object sender, System.EventArgs e) {
            lanvoza.NET.tables.ctables dt = new lanvoza.NET.tables.ctables();
            dt.lanvoza_xml_set("filter", filter.Text, "../style/" + stylename + "/gmycss.xml", biaoticss.SelectedValue);
            this.DataBind();
            err.Visible = true;
            err.Text = "修改滤镜样式成功!";
        }

        /// <summary>
        /// Copies the chosen preset into the filter box only; it is saved when the filter update
        /// button is clicked.
        /// </summary>
        private void filterlist_SelectedIndexChanged(object sender, EventArgs e) {
            filter.Text = filterlist.SelectedValue;
            this.DataBind();
        }
    }
}

/*
 * Lets the user pick a country, province and city. The country dropdown is filled from resource
 * strings, and the province and city lists come from the lanvoza_shengfen and lanvoza_diqu tables
 * through myshop. The first country entry uses those database lists; any other country hides them
 * and shows free-text boxes, plus an extra country box for the other entry. The get_set properties
 * read or write whichever pair is active, so callers must set the country, then the province, then
 * the city, and must supply myshop before binding or changing the province.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using lanvoza.NET.shop;
    
    public class reguser2_country : cs.myascx
    {
        /// <summary>
        /// Free-text city box, used instead of diqu when the country is not the first entry.
        /// </summary>
        protected TextBox diqu_2;
        protected DropDownList diqu;
        protected TextBox shengfen_2;
        protected DropDownList shengfen;
        /// <summary>
        /// Free-text country box, shown only when the other entry is selected.
        /// </summary>
        protected TextBox guojia_2;
        protected Literal province;
        protected Literal city;
        protected DropDownList guojia;

        /// <summary>
        /// Set through lanvoza_set_myshop. Both lanvoza_bind_guojia and
        /// shengfen_SelectedIndexChanged query through it.
        /// </summary>
        protected shopfanction myshop;

        private void Page_Load(object sender, EventArgs e)
        {
        }
        public string provincename
        {
            set { this.province.Text = value; }
        }
        public string cityname
        {
            set { this.city.Text = value; }
        }
        public void lanvoza_bind_guojia()
        {
            if (!Page.IsPostBack)
            {
                // Items.Add with a string gives each item the same text and value, so the value
                // lookups below match the resource text. The china entry must stay first, because
                // index 0 selects the database lists.
                guojia.Items.Add(rm.GetString("china"));
                guojia.Items.Add(rm.GetString("AR"));
                guojia.Items.Add(rm.GetString("AU"));
                guojia.Items.Add(rm.GetString("AT"));
                guojia.Items.Add(rm.GetString("BE"));
                guojia.Items.Add(rm.GetString("BR"));
                guojia.Items.Add(rm.GetString("CA"));
                guojia.Items.Add(rm.GetString("FR"));
                guojia.Items.Add(rm.GetString("DE"));
                guojia.Items.Add(rm.GetString("GR"));
                guojia.Items.Add(rm.GetString("HN"));
                guojia.Items.Add(rm.GetString("IE"));
                guojia.Items.Add(rm.GetString("JP"));
                guojia.Items.Add(rm.GetString("NG"));
                guojia.Items.Add(rm.GetString("PT"));
                guojia.Items.Add(rm.GetString("PR"));
                guojia.Items.Add(rm.GetString("SG"));
                guojia.Items.Add(rm.GetString("ES"));
                guojia.Items.Add(rm.GetString("SE"));
                guojia.Items.Add(rm.GetString("TT"));
                guojia.Items.Add(rm.GetString("AE"));
                guojia.Items.Add(rm.GetString("GB"));
                guojia.Items.Add(rm.GetString("US"));
                guojia.Items.Add(rm.GetString("other"));

                shengfen.DataTextField = "shengfen";
                shengfen.DataValueField = "shengfen";
                shengfen.DataSource = myshop.fanctiondataset("select * from lanvoza_shengfen");
                shengfen.DataBind();
                diqu.DataTextField = "diqu";
                diqu.DataValueField = "diqu";
                // Cities start as those of the first province, which is the one selected after
                // binding. This needs at least one row in lanvoza_shengfen.
                diqu.DataSource = myshop.fanctiondataset("select * from lanvoza_diqu where shengfen='" + this.shengfen.Items[0].Text.Replace("'", "''") + "'");
                diqu.DataBind();
            }
        }
        
        public string lanvoza_get_set_guojia
        {
            set { 
                // A value not in the list selects other and puts the value into guojia_2. If other
                // is missing too, the selection is left unchanged.
                if (this.guojia.Items.FindByValue(value)!=null)
                {
                    this.guojia.Items.FindByValue(value).Selected = true;
                }
                else if (this.guojia.Items.FindByValue(rm.GetString("other"))!=null)
                {
                    this.guojia.Items.FindByValue(rm.GetString("other")).Selected = true ;
                    this.guojia_2.Text = value;
                }
                // Selecting an item in code raises no event, so the handler is called directly to
                // switch which controls are visible.
                this.guojia_SelectedIndexChanged(this.guojia, System.EventArgs.Empty);
            }
            get { 
                string new_guojia="";
                // For example, with other selected and guojia_2 holding Kenya the getter returns
                // Kenya; with a listed country it returns that item's value.
                if (this.guojia.SelectedValue.Trim()==rm.GetString("other"))
                {
                    new_guojia = this.guojia_2.Text.Trim();
                }
                else
                {
                    new_guojia = this.guojia.SelectedValue;
                }
                return new_guojia; 
            }
        }

        public string lanvoza_get_set_shengfen
        {
            set {
                // Index 0 means the database lists are active; a province that is not in the list
                // leaves the selection unchanged.
                if (this.guojia.SelectedIndex == 0)
                {
                    if (this.shengfen.Items.FindByValue(value) != null)
                    {
                        this.shengfen.Items.FindByValue(value).Selected = true;
                    }
                }
                else
                {
                    this.shengfen_2.Text = value;
                }
                // Called even when the country is not index 0, so diqu is rebound from whatever
                // province the hidden dropdown holds.
                this.shengfen_SelectedIndexChanged(this.shengfen, System.EventArgs.Empty);
            }
            get { 
                string new_shengfen="";
                if(this.guojia.SelectedIndex==0)
                {
                    new_shengfen=this.shengfen.SelectedValue;
                }
                else
                {
                    new_shengfen=this.shengfen_2.Text.Trim();
                }
                return new_shengfen; 
            }
        }

        /// <summary>
        /// Its setter must run after lanvoza_get_set_shengfen, because that setter rebinds diqu and
        /// would drop a city selected earlier.
        /// </summary>
        public string lanvoza_get_set_chengshi
        {
            set {
                if (this.guojia.SelectedIndex == 0)
                {
                    if (this.diqu.Items.FindByValue(value) != null)
                    {
                        this.diqu.Items.FindByValue(value).Selected = true;
                    }
                }
                else
                {
                    this.diqu_2.Text = value;
                }
            }
            get { 
                string new_diqu="";
                if(this.guojia.SelectedIndex==0)
                {
                    new_diqu=this.diqu.SelectedValue;
                }
                else
                {
                    new_diqu=this.diqu_2.Text.Trim();
                }
                return new_diqu;   
            }
        }

        public shopfanction lanvoza_set_myshop
        {
            set { this.myshop = value; }
        }

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: esta llamada es exigida por el Diseñador de Web Forms ASP.NET.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
            this.guojia.SelectedIndexChanged += new System.EventHandler(this.guojia_SelectedIndexChanged);
            this.shengfen.SelectedIndexChanged += new System.EventHandler(this.shengfen_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        private void guojia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index above 0 switches to the text boxes, and guojia_2 is shown only for the
            // other entry.
            if (this.guojia.SelectedIndex > 0)
            {
                this.shengfen.Visible = false;
                this.diqu.Visible = false;
                this.shengfen_2.Visible = true;
                this.diqu_2.Visible = true;
                this.guojia_2.Visible = false;
                if (this.guojia.SelectedValue.Trim() == rm.GetString("other"))
                {
                    this.guojia_2.Visible = true;
                }
            }
            else
            {
                this.guojia_2.Visible = false;
                this.shengfen.Visible = true;
                this.diqu.Visible = true;
                this.shengfen_2.Visible = false;
                this.diqu_2.Visible = false;
            }
        }

        /// <summary>
        /// Rebinds the city list to the selected province's rows, doubling single quotes inside the
        /// SQL literal.
        /// </summary>
        private void shengfen_SelectedIndexChanged(object sender, EventArgs e)
        {
            diqu.DataTextField = "diqu";
            diqu.DataValueField = "diqu";
            diqu.DataSource = myshop.fanctiondataset("select * from lanvoza_diqu where shengfen='" + this.shengfen.SelectedItem.Text.Replace("'", "''") + "'");
            diqu.DataBind();
        }
    }
}

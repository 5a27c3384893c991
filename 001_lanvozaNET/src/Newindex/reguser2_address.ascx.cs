namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// User control wrapping the address text box. The registration click control reads it through
    /// lanvoza_get_set_address.
    /// </summary>
    public class reguser2_address : cs.myascx
    {
        protected RequiredFieldValidator Requiredfieldvalidator8;
        protected TextBox dizhi;

        private void Page_Load(object sender, EventArgs e)
        {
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
            this.Load += new System.EventHandler(this.Page_Load);

		}


        /// <summary>
        /// Returns the raw text without trimming, unlike the birthday and msn getters, which trim.
        /// </summary>
        public string lanvoza_get_set_address
        {
            get { return this.dizhi.Text; }
            set { this.dizhi.Text = value; }
        }

        /// <summary>
        /// Write-only. The int becomes a pixel width through the explicit int-to-Unit conversion.
        /// </summary>
        public int width
        {
            set
            {
                this.dizhi.Width = (Unit)value;
            }
        }
    }
}

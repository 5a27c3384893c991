namespace lanvoza.NET.Newindex
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Error area for the first registration step, made of a validation summary and a free text
    /// label.
    /// </summary>
    public class reguser_err : cs.myascx
    {
        protected ValidationSummary ValidationSummary1;
        protected Label Err;

        private void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Call only after rm is set, because the header text comes from the resource manager.
        /// </summary>
        public void lanvoza_bind_resource()
        {
            this.ValidationSummary1.HeaderText = rm.GetString("ValidationSummary1_headertext");
        }

        /// <summary>
        /// Write-only. The label renders the text without encoding it.
        /// </summary>
        public string lanvoza_set_err
        {
            set { this.Err.Text = value; }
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
    }
}

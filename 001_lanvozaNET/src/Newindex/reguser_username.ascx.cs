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
    /// User name field for the first registration step.
    /// </summary>
    public class reguser_username : cs.myascx
    {
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox userID;

        /// <summary>
        /// Pressing Enter in the box clicks the next button. The page must contain
        /// reguser_clicknext with a child button "next", or a NullReferenceException is thrown.
        /// ClientID is used because that is the ID the button renders with.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            reguser_clicknext clicknext = (reguser_clicknext)this.Page.FindControl("reguser_clicknext");
            Button nextbutton = (Button)clicknext.FindControl("next");
            this.userID.Attributes.Add("onkeydown", "javascript:if (event.keyCode==13) {document.all." + nextbutton.ClientID + ".click();return false;}");
        }

        /// <summary>
        /// Needs rm to be set, since both validator messages come from the resource manager.
        /// </summary>
        public void lanvoza_bind_resource()
        {
            this.RequiredFieldValidator1.ErrorMessage = rm.GetString("err_1");
            this.RegularExpressionValidator1.ErrorMessage = rm.GetString("err_2");
        }

        /// <summary>
        /// Trimmed, so surrounding spaces never reach the user ID.
        /// </summary>
        public string lanvoza_get_userid
        {
            get { return this.userID.Text.Trim(); }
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

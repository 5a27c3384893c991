/*
 * Wraps the security-question text box and its required validator; the change-question click
 * control fills it from the user's row on the first request, then on a click checks the validator
 * and saves the text with the new answer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    public class usermanage_changequest_question : lanvoza.NET.Newindex.cs.myascx
    {
        protected RequiredFieldValidator Requiredfieldvalidator4;
        protected TextBox question;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Read and written untrimmed, so spaces typed around the question are stored.
        /// </summary>
        public string lanvoza_set_get_question
        {
            get
            {
                return question.Text;
            }
            set
            {
                question.Text = value;
            }
        }

        /// <summary>
        /// Reports whether the required validator found the box filled.
        /// </summary>
        public bool lanvoza_get_isverify
        {
            get
            {
                return Requiredfieldvalidator4.IsValid;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // 必需的设计器支持
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}

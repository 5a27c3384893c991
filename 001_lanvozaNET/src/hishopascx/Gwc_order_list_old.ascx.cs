/*
 * Wraps an inner order-list control and passes pages' settings through to it. The list type, order
 * id and stone id setters write straight into the inner control, getlistnum reads its count back,
 * and listbind starts its binding. Callers set the values first and then call listbind, as
 * morestone does.
 */
using System;
using System.Resources;

namespace lanvoza.NET.hishopascx
{
    public class Gwc_order_list_old : System.Web.UI.UserControl
    {

        /// <summary>
        /// The inner control that every member of this wrapper forwards to. None of the members
        /// check it for null.
        /// </summary>
        protected lanvoza.NET.Newindex.gwc_order_list Gwc_order_list1;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }



        public int setlisttype
        {
            set
            {
                Gwc_order_list1.setlisttype = value;
            }
        }


        public int setorderid
        {
            set
            {
                Gwc_order_list1.setorderid = value;
            }
        }

        /// <summary>
        /// Read-only pass-through. It returns whatever count the inner control reports at the time
        /// of the call.
        /// </summary>
        public int getlistnum
        {
            get
            {
                return Gwc_order_list1.getlistnum;
            }
        }

        public string setstoneid
        {
            set
            {
                Gwc_order_list1.setstoneid = value;
            }
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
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
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// Binds the inner list using the values already pushed through the setters.
        /// </summary>
        public void listbind() { Gwc_order_list1.listbind(); }
        #endregion
    }
}

/*
 * Builds an HTML table of a product's extended attributes by appending to DIV1.InnerHtml. databind
 * asks ctables.lanvoza_GetExtField which extension table holds the product, reads the product's
 * row from that table, and then walks the attribute definitions in lanvoza_goodstable in their
 * sort order. Attributes of field type "text" are not written into the table. They are collected
 * into a name/value DataTable and handed to a viewgoods_expattribute_text control that the page
 * holds under that ID, if one exists. All setters must run before databind, because they feed both
 * the queries and the markup.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	viewgoods_expattribute 的摘要说明。
	/// </summary>
	public class viewgoods_expattribute : System.Web.UI.UserControl
	{
		/// <summary>
		/// goodstypeid and goodstype2id are passed to lanvoza_GetExtField, and goodstypeid is also
		/// written into search links; goodsid filters both the extension row and the stored
		/// selections.
		/// </summary>
		string goodstypeid;
		string goodstype2id;
		string goodsid;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
		/// <summary>
		/// Assigned in databind only when the page has a control with ID
		/// "viewgoods_expattribute_text"; otherwise it stays null and the text-type attributes are
		/// gathered but not shown.
		/// </summary>
		private viewgoods_expattribute_text vet;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_set_goodstypeid
		{
			set{ goodstypeid=value;}
		}

		public string lanvoza_set_goodstype2id
		{
			set{goodstype2id=value;}
		}

		public string lanvoza_set_goodsid
		{
			set{ goodsid=value; }
		}

		public string border
		{
			set{ _border=value; }
		}

		public string width
		{
			set{ _width=value; }
		}

		public string cellspacing
		{
			set{ _cellspacing=value; }
		}

		public string cellpandding
		{
			set{ _cellpadding=value; }
		}

		public string leftcolor
		{
			set{ _leftcolor=value; }
		}

		public string rightcolor
		{
			set{ _rightcolor=value; }
		}

		public string bordercolor
		{
			set{ _bordercolor=value; }
		}

		public string leftwidth
		{
			set{ _leftwidth=value; }
		}


		/// <summary>
		/// Defaults used in the generated markup unless the matching setter runs before databind;
		/// values are inserted into attributes exactly as given.
		/// </summary>
		private string _border="0";
		private string _width="100%";
		private string _cellspacing="0";
		private string _cellpadding="0";
		private string _leftcolor="#ffffff";
		private string _rightcolor="#ffffff";
		private string _bordercolor="#ffffff";
		private string _leftwidth="70";

		public void databind()
		{
			long goodsnum;
			// A null or non-numeric goodsid returns here, before any markup, so DIV1 is left
			// unchanged.
			if(!long.TryParse(this.goodsid,out goodsnum))
			{
				return;
			}
			lanvoza.NET.tables.ctables mytable=new lanvoza.NET.tables.ctables();
			string[] extfield=mytable.lanvoza_GetExtField(goodstypeid,goodstype2id);
			string thegoodstypeid=extfield[0];
			string tablename;
			// extfield[1] picks the table name, and it is reused as classtype in the definitions
			// query: {"12","0"} reads table "12", while {"12","1"} reads "type2_12".
			if(extfield[1]=="0")
			{
				tablename=extfield[0];
			}
			else
			{
				tablename="type2_" + extfield[0];
			}
			
			if(this.Page.FindControl("viewgoods_expattribute_text")!=null)
			{
				vet=((viewgoods_expattribute_text) this.Page.FindControl("viewgoods_expattribute_text"));
			}
			DataTable mydt=new DataTable();
			mydt.Columns.Add("name",System.Type.GetType("System.String"));
			mydt.Columns.Add("text",System.Type.GetType("System.String"));
			lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();

			// The opening tag is written even when no extension row exists, which leaves an empty
			// table in that case.
			this.DIV1.InnerHtml+="<table border=\"" + _border + "\" width=\"" + _width + "\" cellspacing=\"" + _cellspacing + "\" cellpadding=\"" + _cellpadding + "\" bordercolor=\"" + _bordercolor + "\">";
			SqlDataReader thedr=myshop.fanctiondatareader("select * from [" + tablename + "] where goodsid='" + this.goodsid + "'");
			if(thedr.Read())
			{
				// Only the first extension row is used. Each definition's fieldname indexes a
				// column of that row, so every visible definition needs a matching column in the
				// extension table.
				SqlDataReader thedr2=myshop.fanctiondatareader("select fieldnamechina,fieldname,type,id,fieldtype,issearch from lanvoza_goodstable where goodstypeid=" + thegoodstypeid + " and classtype=" + extfield[1] +  " and visible=1 and showthevalue=1 order by sort");
				
				string thevalue;
				DataRow dr;
				while(thedr2.Read())
				{
					thevalue=thedr[thedr2["fieldname"].ToString()].ToString();
					// An empty value skips the attribute; a database null also gives "" through
					// ToString.
					if(thevalue!="")
					{
						
						if(thedr2["fieldtype"].ToString()=="text")
						{
							dr=mydt.NewRow();
							dr[0]=thedr2["fieldnamechina"].ToString();
							dr[1]=thevalue;
							mydt.Rows.Add(dr);
						}
						else
						{
							// This marker value means the real values live in
							// lanvoza_goodsExpselect. Definition type "1" reads only the top row,
							// as a single choice, and any other type reads all rows.
							if(thevalue=="in_lanvoza_goodsexpselect")
							{
								SqlDataReader dr3;
								if(thedr2["type"].ToString()=="1")
								{
									dr3=myshop.fanctiondatareader("select top 1 t1.goodstableselectid,t1.thevalue,t2.thevalue as thevalue2,t2.visible from lanvoza_goodsExpselect t1 left join lanvoza_goodstableSelect t2 on t1.goodstableselectid=t2.id  where t1.goodsid=" + goodsid + " and t1.goodstableid=" + thedr2["id"].ToString().Trim());
								}
								else
								{
									dr3=myshop.fanctiondatareader("select t1.goodstableselectid,t1.thevalue,t2.thevalue as thevalue2,t2.visible from lanvoza_goodsExpselect t1 left join lanvoza_goodstableSelect t2 on t1.goodstableselectid=t2.id  where t1.goodsid=" + goodsid + " and t1.goodstableid=" + thedr2["id"].ToString().Trim());
								}
								if(dr3.Read())
								{
										// A goodstableselectid of -1 marks a typed-in value held
										// in thevalue. The table row is opened only if the first
										// selection row has an option or a non-empty typed value.
										if(dr3[0].ToString()!="-1" || (dr3[0].ToString()=="-1" && dr3[1].ToString()!="") )
										{
											this.DIV1.InnerHtml+="<tr>";
											this.DIV1.InnerHtml+="<td width='" + _leftwidth + "' height='25'  bgcolor='" + _leftcolor + "'>" + thedr2["fieldnamechina"] + "：</td>";
											this.DIV1.InnerHtml+="<td height='25'  bgcolor='" + _rightcolor + "'>";
											// do/while because the first row was already consumed
											// by the Read above.
											do
											{
												if(dr3[0].ToString()=="-1")
												{
													this.DIV1.InnerHtml+=dr3[1].ToString() +" ";
												}
												else
												{
													// An option prints only when its joined visible
													// column reads True; an option without a match in
													// the left join gives "" and is skipped.
													if(dr3[3].ToString()=="True")
													{
														if((bool)thedr2["issearch"])
														{
															// Option links search with listtype=2 and the option
															// id as goodskey, while plain values below use
															// listtype=0 with the URL-encoded value itself.
															this.DIV1.InnerHtml+="<a href='search.aspx?topn=-1&typeid=" + goodstypeid + "&type2id=&type3id=&listnum=0&listbounk=" + thedr2["fieldname"].ToString() + "&listtype=2&goodskey=" + dr3[0].ToString() + "&goodsorderby=goodstime&goodsdesc=1'>" + dr3[2].ToString() + "</a> ";
														}
														else
														{
															this.DIV1.InnerHtml+=dr3[2].ToString() +" ";
														}
													}
												}
											}while(dr3.Read());
											this.DIV1.InnerHtml+="</td>";
											this.DIV1.InnerHtml+="</tr>";
										}
								}
								dr3.Close();
							}
							else
							{
								if((bool)thedr2["issearch"])
								{
									thevalue="<a href='search.aspx?topn=-1&typeid=" + goodstypeid + "&type2id=&type3id=&listnum=0&listbounk=" + thedr2["fieldname"].ToString() + "&listtype=0&goodskey=" + HttpUtility.UrlEncode(thevalue) + "&goodsorderby=goodstime&goodsdesc=1'>" + thevalue + "</a>";
								}
								this.DIV1.InnerHtml+="<tr>";
								this.DIV1.InnerHtml+="<td width='" + _leftwidth + "' height='25'  bgcolor='" + _leftcolor + "'>" + thedr2["fieldnamechina"] + "：</td>";
								this.DIV1.InnerHtml+="<td height='25'  bgcolor='" + _rightcolor + "'>" + thevalue + "</td>";
								this.DIV1.InnerHtml+="</tr>";
							}
						}
					}
				}
				thedr2.Close();
			}
			thedr.Close();
			
			this.DIV1.InnerHtml+="</TABLE>";
			// Runs after all rows are read, so the text control receives the complete set of text
			// attributes in definition order.
			if(this.vet!=null)
			{
				this.vet.lanvoza_set_mydt=mydt;
				this.vet.lanvoza_bind();
			}


		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
		#endregion
	}
}

namespace RenvaZo
{
	using System.Data;

	/// <summary>
	/// 在UI线程中绑定dataGrid数据 (gridname: "0"订单 "1"问题/评论 "2"在线冲值)
	/// </summary>
	public delegate void BindDataGridDelegate(DataTable mytable,string gridname);

	/// <summary>
	/// 在UI线程中弹出提示框 (type: 要打开的选项卡)
	/// </summary>
	public delegate void BindPop(string strings,int type);
}

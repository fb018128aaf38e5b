/*
 * Base list window built in code, with a toolbar, a one-row read-only strip for the query
 * condition text, and a result grid. QueryOperation sends ServerQueryOperationObjectCode and
 * QueryCondition to AppServer.Query and binds the returned table named by QueryReturnTableName. It
 * then renames column headers from the styles for InputControlsStylesCode. F1 opens a help page
 * named after the form.
 */
namespace ZENLEREX.Win.Frm
{
	using System;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using ZENLEREX.Server;

	// 列表窗体：工具栏、查询条件浏览行和查询结果表格
	public class FrmList : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.ToolBar toolBarBase;
		protected System.Windows.Forms.ImageList imageListBase;
		protected System.Windows.Forms.Panel TitleBar;
		protected System.Windows.Forms.DataGridView BrowseRowQueryCondition;
		protected ZENLEREX.Win.UserControl.GridQuery gridQuery1;

		public string QueryCondition;
		public bool ShowFormQuery;
		public string InputControlsStylesCode;
		public string QueryReturnTableName;
		public string ServerQueryOperationObjectCode;

		public FrmList()
		{
			this.toolBarBase = new ToolBar();
			this.imageListBase = new ImageList();
			this.TitleBar = new Panel();
			this.BrowseRowQueryCondition = new DataGridView();
			this.gridQuery1 = new ZENLEREX.Win.UserControl.GridQuery();
			this.toolBarBase.ImageList = this.imageListBase;
			this.BrowseRowQueryCondition.Columns.Add("QueryCondition", "查询条件");
			this.BrowseRowQueryCondition.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.BrowseRowQueryCondition.AllowUserToAddRows = false;
			// The strip's single row is added here because adding rows is off; code writing row 0,
			// such as BrowseRowData, relies on it.
			this.BrowseRowQueryCondition.Rows.Add();
			this.BrowseRowQueryCondition.ReadOnly = true;
			this.BrowseRowQueryCondition.Dock = DockStyle.Fill;
			this.TitleBar.Controls.Add(this.BrowseRowQueryCondition);
			this.TitleBar.Dock = DockStyle.Top;
			this.TitleBar.Height = 48;
			this.gridQuery1.AllowUserToAddRows = false;
			this.gridQuery1.ReadOnly = true;
			this.gridQuery1.Dock = DockStyle.Fill;
			// Docking follows reverse z-order, so the Fill grid, added first, takes the space left
			// below the toolbar and title bar.
			this.Controls.AddRange(new Control[] {this.gridQuery1, this.TitleBar, this.toolBarBase});
			// Lets the form see F1 before a focused child control does.
			this.KeyPreview = true;
		}

		// 请求服务器执行查询操作对象，表格只显示返回的表
		protected void QueryOperation()
		{
			this.gridQuery1.Columns.Clear();
			// A table name not present in the result gives a null source and an empty grid.
			this.gridQuery1.DataSource = AppServer.Query(this.ServerQueryOperationObjectCode, this.QueryCondition).Tables[this.QueryReturnTableName];
			foreach(DataRow oRow in AppServer.InputControlsStyles(this.InputControlsStylesCode).Rows)
			{
				// Style rows for fields absent from the result are skipped.
				if(this.gridQuery1.Columns.Contains((string)oRow["Field"]))
					this.gridQuery1.Columns[(string)oRow["Field"]].HeaderText = (string)oRow["Caption"];
			}
		}

		// F1 打开本窗体的帮助页
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F1)
				Help.ShowHelp(this, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", this.Name + ".htm"));
			base.OnKeyDown(e);
		}
	}
}

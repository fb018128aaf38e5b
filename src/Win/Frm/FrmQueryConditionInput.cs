/*
 * Dialog with one grid row per style row from AppServer.InputControlsStyles, holding a caption and
 * an editable value that starts at its default. Grid row i is filled from style row i, and
 * InputControlResume and CreateQueryConditionString pair them by that index. Both therefore need
 * OnLoad to have filled oStyles first. CreateQueryConditionString turns the entered values into a
 * condition string and a display title.
 */
namespace ZENLEREX.Win.Frm
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using ZENLEREX.Server;

	// 查询条件输入窗体：每个条件字段一行（标题、值）
	public class FrmQueryConditionInput : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button OkButton;
		protected System.Windows.Forms.Button DefaultButton;
		protected System.Windows.Forms.DataGridView QcInputGrid;
		private DataTable oStyles;

		public string InputControlsStylesCode;
		public bool StateExplain;
		public string QueryCondition;
		public string TitleCondition;

		public FrmQueryConditionInput()
		{
			this.OkButton = new Button();
			this.DefaultButton = new Button();
			this.QcInputGrid = new DataGridView();
			this.OkButton.Text = "确定";
			this.DefaultButton.Text = "默认值";
			this.OkButton.Dock = DockStyle.Bottom;
			this.DefaultButton.Dock = DockStyle.Bottom;
			this.QcInputGrid.Columns.Add("Caption", "条件");
			this.QcInputGrid.Columns.Add("Value", "值");
			this.QcInputGrid.Columns[0].ReadOnly = true;
			this.QcInputGrid.AllowUserToAddRows = false;
			this.QcInputGrid.Dock = DockStyle.Fill;
			this.Controls.AddRange(new Control[] {this.QcInputGrid, this.DefaultButton, this.OkButton});
		}

		public string QcInputGridName
		{
			set { this.QcInputGrid.Name = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			this.oStyles = AppServer.InputControlsStyles(this.InputControlsStylesCode);
			foreach(DataRow oRow in this.oStyles.Rows)
				this.QcInputGrid.Rows.Add(oRow["Caption"], oRow["DefaultValue"]);
			base.OnLoad(e);
		}

		// 各条件恢复默认值
		protected void InputControlResume()
		{
			for(int i = 0; i < this.oStyles.Rows.Count; i++)
				this.QcInputGrid.Rows[i].Cells[1].Value = this.oStyles.Rows[i]["DefaultValue"];
		}

		// 生成查询条件和标题条件；必填条件为空时提示并返回 false
		protected bool CreateQueryConditionString()
		{
			// Commits a value still in the cell editor; without it, a value being typed would read
			// as the old one.
			this.QcInputGrid.EndEdit();
			string sCondition = "", sTitle = "";
			for(int i = 0; i < this.oStyles.Rows.Count; i++)
			{
				DataRow oRow = this.oStyles.Rows[i];
				// A null or DBNull cell converts to an empty string and counts as empty.
				string sValue = Convert.ToString(this.QcInputGrid.Rows[i].Cells[1].Value);
				if(sValue == "")
				{
					// Only a Required value whose text is exactly "true" makes an empty value an
					// error; other empty values are left out.
					if(Convert.ToString(oRow["Required"]) != "true")
						continue;
					MessageBox.Show(oRow["Caption"] + "不能为空！");
					return false;
				}
				// For example, KjYear with value 2026' gives KjYear = '2026''', and a second
				// condition is joined with AND.
				sCondition += (sCondition == "" ? "" : " AND ") + oRow["Field"] + " = '" + sValue.Replace("'", "''") + "'";
				sTitle += (sTitle == "" ? "" : "  ") + oRow["Caption"] + "：" + sValue;
			}
			// The outputs are replaced only on success; after a failed check the earlier condition
			// and title remain.
			this.QueryCondition = sCondition;
			this.TitleCondition = sTitle;
			return true;
		}
	}
}

/*
 * Hides DataGridView.Rows, when reached through a GridQuery reference, behind a wrapper whose only
 * member, a write-only Count, sets RowCount.
 */
namespace ZENLEREX.Win.UserControl
{
	using System.Windows.Forms;

	public class GridQuery : System.Windows.Forms.DataGridView
	{
		public new GridQueryRows Rows
		{
			get { return new GridQueryRows(this); }
		}
	}

	// 表格行数（设计器设置 Rows.Count）
	public class GridQueryRows
	{
		private DataGridView oGrid;

		public GridQueryRows(DataGridView oGrid)
		{
			this.oGrid = oGrid;
		}

		public int Count
		{
			set { this.oGrid.RowCount = value; }
		}
	}
}

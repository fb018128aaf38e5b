/*
 * Sets the named cell in row 0 of each DataGridView directly inside a container; grids nested
 * deeper are not reached.
 */
namespace ZENLEREX.Win.Frm
{
	using System.Windows.Forms;

	public class CommonProcess
	{
		// 把数据写入容器内浏览行的 sName 列
		public void BrowseRowData(Control oContainer, string sName, string sData)
		{
			foreach(Control oControl in oContainer.Controls)
			{
				if(oControl is DataGridView)
					((DataGridView)oControl).Rows[0].Cells[sName].Value = sData;
			}
		}
	}
}

// 替身：代替无法获得的应用服务器，每次调用都读取程序旁的 AppServer.xml。
namespace ZENLEREX.Server
{
	using System;
	using System.Data;
	using System.IO;

	public class AppServer
	{
		private static DataSet ReadData()
		{
			DataSet oData = new DataSet();
			oData.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppServer.xml"));
			return oData;
		}

		// 操作代码同名表中符合条件的行，表名 ReturnTable
		public static DataSet Query(string sOperationCode, string sCondition)
		{
			DataSet oResult = new DataSet();
			oResult.Tables.Add(new DataView(ReadData().Tables[sOperationCode]) {RowFilter = sCondition}.ToTable("ReturnTable"));
			return oResult;
		}

		// 代码的输入控件样式行
		public static DataTable InputControlsStyles(string sCode)
		{
			return ReadData().Tables[sCode];
		}
	}
}

/*
 * Starts the Ft_ImPortTaskExec window; a first command-line argument becomes its query condition
 * and sets ShowFormQuery.
 */
namespace ZENLEREX.Client.Ft
{
	using System;
	using System.Windows.Forms;

	public class Program
	{
		// 可选参数为查询条件：载入时直接显示查询结果
		[STAThread]
		public static void Main(string[] args)
		{
			Ft_ImPortTaskExec oF = new Ft_ImPortTaskExec();
			if(args.Length > 0)
			{
				oF.QueryCondition = args[0];
				oF.ShowFormQuery = true;
			}
			Application.Run(oF);
		}
	}
}

/*
 * Shows query results in a maximized list form whose toolbar clicks are routed by each button's
 * Tag string. Every query goes through QueryButtonOperation. With the dialog, the condition form
 * supplies a new QueryCondition and title text before the base query runs. Without it, the
 * condition already stored is reused. On load, ShowFormQuery decides which of these two paths runs
 * first.
 */
namespace ZENLEREX.Client.Ft
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using ZENLEREX.Win.Frm;
	using ZENLEREX.Win.UserControl;

	public class Ft_ImPortTaskExec : ZENLEREX.Win.Frm.FrmList
	{
		private System.Windows.Forms.ToolBarButton ExitButton;
		private System.Windows.Forms.ToolBarButton RefreshButton;
		private System.Windows.Forms.ToolBarButton SysHelpButton;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton QueryButton;
		private System.Windows.Forms.ToolBarButton toolBarButton1;

		// 控件参数定义
		private int KjYear;
		private string DeptCode;
		private string PersonCode;
		private System.ComponentModel.IContainer components = null;

		// 构造函数
		public Ft_ImPortTaskExec()
		{
			InitializeComponent();
		}

		/// <summary>
		///  清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing  &&  components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///  设计器支持所需的方法 - 不要使用代码编辑器修改这一方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Ft_ImPortTaskExec));
			this.RefreshButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
			this.ExitButton = new System.Windows.Forms.ToolBarButton();
			this.QueryButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).BeginInit();
			// 
			// gridQuery1
			// 
			this.gridQuery1.Name = "gridQuery1";
			this.gridQuery1.Rows.Count = 2;
			// 
			// toolBarBase
			// 
			this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.QueryButton,
																							this.toolBarButton1,
																							this.RefreshButton,
																							this.toolBarButton4,
																							this.SysHelpButton,
																							this.ExitButton});
			this.toolBarBase.Name = "toolBarBase";
			this.toolBarBase.Size = new System.Drawing.Size(1152, 43);
			this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.BaseSettoolBar_ButtonClick);
			// 
			// imageListBase
			// 
			this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
			// 
			// TitleBar
			// 
			this.TitleBar.Name = "TitleBar";
			// 
			// RefreshButton
			// 
			this.RefreshButton.ImageIndex = 8;
			this.RefreshButton.Tag = "RefreshButton";
			this.RefreshButton.Text = "刷新";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// SysHelpButton
			// 
			this.SysHelpButton.ImageIndex = 9;
			this.SysHelpButton.Tag = "SysHelpButton";
			this.SysHelpButton.Text = "帮助";
			this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
			// 
			// ExitButton
			// 
			this.ExitButton.ImageIndex = 10;
			this.ExitButton.Tag = "ExitButton";
			this.ExitButton.Text = "退出";
			// 
			// QueryButton
			// 
			this.QueryButton.ImageIndex = 11;
			this.QueryButton.Tag = "QueryButton";
			this.QueryButton.Text = "查询";
			this.QueryButton.ToolTipText = "录入查询条件";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// Ft_ImPortTaskExec
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(592, 323);
			this.InputControlsStylesCode = "Ft_ImPortTaskExec";
			this.Name = "Ft_ImPortTaskExec";
			this.QueryReturnTableName = "ReturnTable";
			this.ServerQueryOperationObjectCode = "Ft_ImPortTaskExec_Query";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Ft_ImPortTaskExec_Load);
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).EndInit();

		}

		//
		//这里为 查询 按钮的操作程序
		//
		private void  QueryButtonOperation(bool bShowDialog)
		{
			// When the condition form comes back with a null QueryCondition, the method returns
			// early and the previously stored condition stays unchanged.
			if(bShowDialog)
			{
				Ft_ImPortTaskExecQc oF = new Ft_ImPortTaskExecQc();
				oF.ShowDialog();
				oF.Dispose();
				if(oF.QueryCondition!=null)
				{
					QueryCondition  = oF.QueryCondition;		
					//以下为在数据行输出条件数据（可选）
					ZENLEREX.Win.Frm.CommonProcess oDataMan=new ZENLEREX.Win.Frm.CommonProcess();
					oDataMan.BrowseRowData(this.TitleBar,"QueryCondition",oF.TitleCondition); 
				}
				else
				{
					return;
				}
			}
			// Refresh and the no-dialog load path reach this point directly, so with no condition
			// stored yet nothing is queried.
			if(this.QueryCondition != null)
				QueryOperation();	
		}

		private void BaseSettoolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The action is chosen only by the Tag string set in InitializeComponent, so a button
			// without a Tag does nothing.
			if(e.Button.Tag == null)
			{
				return ;
			}
			switch(e.Button.Tag.ToString())
			{
				case "QueryButton":
					QueryButtonOperation(true);
					return;
				case "RefreshButton":
					QueryButtonOperation(false);
					return;
				case "SysHelpButton":
					SendKeys.Send("{F1}");
					return;
				case "ExitButton":
					this.Close();
					return;
			}

		}

		/// <summary>
		/// 载入窗体时直接显示查询框
		/// </summary>
		private void Ft_ImPortTaskExec_Load(object sender, System.EventArgs e)
		{
			// When ShowFormQuery is true, the dialog is skipped and the current condition is
			// queried. Otherwise the condition dialog opens first.
			if(base.ShowFormQuery)
				QueryButtonOperation(false);
			else
				QueryButtonOperation(true);
		}
	
	}
}

/*
 * Collects query conditions for Ft_ImPortTaskExec. OK asks the base form to build the condition
 * string and closes only when that succeeds, while the default button restores the input controls.
 */
namespace ZENLEREX.Client.Ft
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZENLEREX.Win.Frm;

	/// <summary>
	/// 查询条件类
	/// </summary>
	public class Ft_ImPortTaskExecQc : ZENLEREX.Win.Frm.FrmQueryConditionInput
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Ft_ImPortTaskExecQc()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
		/// </summary>

		private void InitializeComponent()
		{
			this.OkButton.Name = "OkButton";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.DefaultButton.Name = "DefaultButton";
			this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(346, 229);
			this.InputControlsStylesCode = "Ft_ImPortTaskExecQc";
			this.Name = "Ft_ImPortTaskExecQc";
			this.QcInputGridName = "QcInputGrid";
			this.StateExplain = false;
		}
		#endregion
		//恢复默认值（自动输出）
		private void DefaultButton_Click(object sender, System.EventArgs e)
		{
			this.InputControlResume();
		}
		//点击 确定  按钮
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// On failure the dialog stays open so the entries can be corrected. The caller reads
			// QueryCondition only after the dialog has closed.
			if (!this.CreateQueryConditionString()) 
			{
				return;
			}
				
			this.Close();
		}
	}
}

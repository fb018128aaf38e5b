/*
 * Drives the real program through Program.Main: a timer runs scripted steps on the topmost open
 * form and finds controls by name, while AppServer.xml beside the binary supplies the data.
 * Parallel runs are off, since each test runs its own message loop over the shared
 * Application.OpenForms and one test rewrites that file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Client.Ft;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
	// Starts the program; a timer runs each step through BeginInvoke, so that a modal window does
	// not block the next one, then closes the top window until none is left.
	static void Run(string[] args, params Action[] steps)
	{
		int i = 0;
		Exception oError = null;
		Timer oTimer = new Timer();
		oTimer.Interval = 300;
		oTimer.Tick += delegate
		{
			// The newest open form, such as a dialog or message box, is the one each step acts on.
			Form oTop = Application.OpenForms[Application.OpenForms.Count - 1];
			// Once the steps run out, each tick closes the top form, until closing the last one
			// ends Main.
			Action oStep = i < steps.Length ? steps[i++] : oTop.Close;
			oTop.BeginInvoke((MethodInvoker)delegate
			{
				// A failing step stops the remaining steps so the windows close, and the error is
				// rethrown after Main returns.
				try { oStep(); }
				catch(Exception ex) { oError = ex; i = steps.Length; }
			});
		};
		oTimer.Start();
		Program.Main(args);
		oTimer.Dispose();
		if(oError != null)
			throw oError;
	}

	static Control Find(Form oForm, string sName)
	{
		// Searches all nested controls; a name that is not found throws instead of giving null.
		return oForm.Controls.Find(sName, true)[0];
	}

	/// <summary>
	/// These return null when no open form has that name.
	/// </summary>
	static Form Qc { get { return Application.OpenForms["Ft_ImPortTaskExecQc"]; } }
	static Ft_ImPortTaskExec List { get { return (Ft_ImPortTaskExec)Application.OpenForms["Ft_ImPortTaskExec"]; } }
	static DataGridView Conditions { get { return (DataGridView)Find(Qc, "QcInputGrid"); } }
	static DataGridView Records { get { return (DataGridView)Find(List, "gridQuery1"); } }
	static object Title { get { return ((DataGridView)Find(List, "TitleBar").Controls[0])[0, 0].Value; } }
	static string[] None = new string[0];

	static void Press(string sTag)
	{
		// ToolBar offers no click method for a button, so the protected OnButtonClick is called by
		// reflection; a tag with no matching button does nothing.
		foreach(ToolBarButton oButton in ((ToolBar)Find(List, "toolBarBase")).Buttons)
			if(sTag.Equals(oButton.Tag))
				typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oButton.Parent, new object[] {new ToolBarButtonClickEventArgs(oButton)});
	}

	static void Click(string sButton)
	{
		((Button)Find(Qc, sButton)).PerformClick();
	}

	[Fact]
	public void StartOpensConditionDialogFirst()
	{
		Run(None, () => Assert.NotNull(Qc));
	}

	[Fact]
	public void QueryShowsMatchingRecordsAndTitle()
	{
		Form oDialog = null;
		Run(None, () =>
		{
			oDialog = Qc;
			// The indexer is [column, row]: column 1 holds values, and row 0 is the year.
			Assert.Equal("2026", Conditions[1, 0].Value);
			// still being typed
			Conditions.CurrentCell = Conditions[1, 1];
			Conditions.BeginEdit(true);
			Conditions.EditingControl.Text = "01";
			Click("OkButton");
		}, () =>
		{
			Assert.True(oDialog.IsDisposed);
			Assert.Equal("会计年度：2026  部门编码：01", Title);
			Assert.Equal(5, Records.Columns.Count);
			Assert.Equal("任务名称", Records.Columns["TaskName"].HeaderText);
			Assert.Equal(2, Records.Rows.Count);
			Press("QueryButton");
		}, () => Assert.NotNull(Qc));
	}

	// A required condition left empty is named and nothing is queried; quotes in a value are doubled.
	[Fact]
	public void ConditionRules()
	{
		Run(None, () =>
		{
			Conditions[1, 0].Value = "";
			Click("OkButton");
		}, () =>
		{
			// The open forms are the list, the dialog and the message box; the box's text is read
			// from its private field.
			Form oBox = Application.OpenForms[2];
			Assert.Contains("会计年度", (string)oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oBox));
			oBox.Close();
			// No query ran, so the grid has no data source yet.
			Assert.Null(Records.DataSource);
			Conditions[1, 0].Value = "2026'";
			Click("OkButton");
		}, () =>
		{
			Assert.Equal("KjYear = '2026'''", List.QueryCondition);
			Assert.Equal(0, Records.Rows.Count);
		});
	}

	[Fact]
	public void DefaultButtonRestoresDefaults()
	{
		Run(None, () =>
		{
			Conditions[1, 0].Value = "2025";
			Conditions[1, 1].Value = "02";
			Click("DefaultButton");
			Assert.Equal("2026", Conditions[1, 0].Value);
			Assert.Equal("", Convert.ToString(Conditions[1, 1].Value));
		});
	}

	[Fact]
	public void ClosingDialogKeepsEarlierQuery()
	{
		object oRecords = null;
		Run(None, () => Click("OkButton"), () =>
		{
			oRecords = Records.DataSource;
			Press("QueryButton");
		}, () => Qc.Close(), () =>
		{
			// Closing the dialog without OK keeps the earlier condition, the title and even the
			// same data source object.
			Assert.Equal("KjYear = '2026'", List.QueryCondition);
			Assert.Equal("会计年度：2026", Title);
			Assert.Same(oRecords, Records.DataSource);
		});
	}

	[Fact]
	public void RefreshRerunsHeldCondition()
	{
		string sFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppServer.xml");
		string sData = File.ReadAllText(sFile);
		try
		{
			Run(None, () => Qc.Close(), () =>
			{
				Press("RefreshButton");
				Assert.Null(Records.DataSource);
				Press("QueryButton");
			}, () => Click("OkButton"), () =>
			{
				// AppServer.xml is reread on each call, so this added matching row shows in the
				// refreshed query without the dialog.
				File.WriteAllText(sFile, sData.Replace("</AppServer>", "<Ft_ImPortTaskExec_Query KjYear=\"2026\" /></AppServer>"));
				Press("RefreshButton");
				Assert.Null(Qc);
				Assert.Equal(4, Records.Rows.Count);
			});
		}
		finally
		{
			// Restores the file for the other tests.
			File.WriteAllText(sFile, sData);
		}
	}

	[Fact]
	public void DirectShowLoadsRecordsWithoutDialog()
	{
		Run(new string[] {"DeptCode = '02'"}, () =>
		{
			Assert.Null(Qc);
			Assert.Equal(1, Records.Rows.Count);
		});
	}

	[Fact]
	public void ExitClosesWindow()
	{
		// Any argument, even an empty one, sets ShowFormQuery.
		Run(new string[] {""}, () =>
		{
			Form oList = List;
			Press("ExitButton");
			Assert.True(oList.IsDisposed);
		});
	}

	[Fact]
	public void F1OpensHelpPage()
	{
		// touch marks the page it is handed; key focus needs a window manager
		string sPage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", "Ft_ImPortTaskExec.htm");
		// An old timestamp lets the last step see that the page was touched.
		File.SetLastWriteTime(sPage, new DateTime(2000, 1, 1));
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "touch");
		Process oWindowManager = Process.Start("openbox");
		System.Threading.Thread.Sleep(1000);
		// Focus goes to the grid; KeyPreview lets the form still receive the F1 sent by xdotool.
		Run(new string[] {""}, () => Records.Focus(), () => Process.Start("xdotool", "key F1").WaitForExit(),
			() => Assert.True(File.GetLastWriteTime(sPage).Year > 2000));
		oWindowManager.Kill();
	}
}

/*
 * Tests the form's state at start, the splash form's show and close cycle, and an exit that is
 * answered with Cancel while a thumbnail run is held open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Configuration;
using Xunit;

namespace Security.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsLicenceMessageAndLeavesEveryFunctionDisabled()
		{
			using (MainForm form = FormDriver.Start())
			{
				// Messages[0] is the first message shown at start.
				Assert.Contains("Free license: ", FormDriver.Messages[0]);
				Assert.Contains("All program functions have been deactivated", FormDriver.Messages[0]);
				Assert.Equal("Security: Untitled.gbseqn", form.Text);
				foreach (string name in new[] { "fileToolStripMenuItem", "toolsToolStripMenuItem" })
				{
					Assert.False(FormDriver.Get<ToolStripMenuItem>(form, name).Enabled);
				}
				foreach (string name in new[] { "groupBoxInput", "groupBoxOutput", "groupBoxPreview" })
				{
					Assert.False(FormDriver.Get<GroupBox>(form, name).Enabled);
				}
			}
		}

		[Fact]
		public void TheSplashClosesAndCanBeShownAgain()
		{
			// SplashForm is reached by reflection, and its private static instance field holds the
			// splash currently shown.
			Type splash = typeof(MainForm).Assembly.GetType("Configuration.SplashForm");
			FieldInfo instance = splash.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
			// Runs once with a positive wait time and once with zero, and the splash must show and
			// close both times.
			foreach (int waitTime in new[] { 5, 0 })
			{
				splash.GetMethod("ShowTimed").Invoke(null, new object[] { waitTime });
				Form shown = (Form)instance.GetValue(null);
				Assert.True(shown.Visible);
				splash.GetMethod("CloseSplash").Invoke(null, null);
				// After closing, the field is cleared and the form disposed.
				Assert.True(FormDriver.Pump(() => instance.GetValue(null) == null && shown.IsDisposed));
			}
		}

		[Fact]
		public void ExitAnsweredWithCancelLeavesTheWindowWorking()
		{
			string folder = SourceTreeTests.MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				form.FormClosing += FormDriver.ClosingHandler(form);
				// Exit waits for the thumbnail run, then asks.
				System.Threading.ManualResetEvent gate = FormDriver.Hold(form, "backgroundWorkerGetFiles");
				// Checking a.jpg starts the held worker, and the following Pump waits until it
				// reports busy.
				FormDriver.Tree(form).SetCheckState(FormDriver.Node(form, "a.jpg"), TriStateTreeView.CheckState.Checked);
				Assert.True(FormDriver.Pump(() => FormDriver.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerGetFiles").IsBusy));
				FormDriver.Answers.Enqueue(DialogResult.Cancel);
				FormDriver.Click(form, "exitToolStripMenuItem_Click");
				// Releasing the gate lets the run finish, and only then does the save question
				// become the second message.
				gate.Set();
				Assert.True(FormDriver.Pump(() => FormDriver.Messages.Count == 2));
				Assert.StartsWith("Save ", FormDriver.Messages[1]);
				// A later thumbnail run doesn't ask again.
				FormDriver.Check(form, FormDriver.Node(form, "c.jpg"), TriStateTreeView.CheckState.Checked);
				form.FormClosing -= FormDriver.ClosingHandler(form);
				Assert.Equal(2, FormDriver.Messages.Count);
				Assert.True(form.Visible);
				FormDriver.Tree(form).SelectedNode = FormDriver.Node(form, "b.jpg");
				// b.jpg is a copy of exif.jpg, so its shutter value comes from that file's data.
				Assert.Equal("1/250", ((CameraFile)FormDriver.Node(form, "b.jpg").Tag).imageInfo.Tv);
			}
		}
	}
}

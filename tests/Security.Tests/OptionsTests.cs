/*
 * Checks options as they are saved and loaded, as they sit in memory, and as they are edited
 * through the program's dialog. The first test works on the real options file at Opts.pathName and
 * puts back whatever was there, so a user's saved options are left as they were. The other form
 * tests start the main window through FormDriver, which deletes that file first and, when given
 * options, saves them before the form reads them. The dialog is answered from FormDriver.OnDialog,
 * which the driver's timer calls once the dialog is on screen.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configuration;
using Options;
using Xunit;

namespace Security.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void OptionsComeBackAsSavedWithTheDebugFlags()
		{
			Opts opts = new Opts();
			// Read before anything is saved, so the finally block can restore the file exactly, or
			// delete it when there was none.
			string saved = File.Exists(Opts.pathName) ? File.ReadAllText(Opts.pathName) : null;
			try
			{
				opts.mainOpts.PreviewFrameRate = 12;
				opts.mainOpts.DefaultProjectFolder = "/tmp/projects";
				opts.mainOpts.DefaultOutputFolder = "/tmp/output";
				opts.mainOpts.AllowDelete = true;
				opts.mainOpts.AddFileType(".jpg");
				opts.mainOpts.AddFileType(".tif");
				opts.mainOpts.AddRecentProject("/tmp/one.gbseqn");
				opts.debugOpts.add_Flag("showAboutDetails");
				opts.debugOpts.set_Flag("showProjectInfoInDebugPanel", true);
				Assert.True(opts.OptsSave());

				Opts loaded = Opts.OptsLoad();
				Assert.Equal(12, loaded.mainOpts.PreviewFrameRate);
				Assert.Equal("/tmp/projects", loaded.mainOpts.DefaultProjectFolder);
				Assert.Equal("/tmp/output", loaded.mainOpts.DefaultOutputFolder);
				Assert.True(loaded.mainOpts.AllowDelete);
				// Only .jpg and .tif were added, yet the loaded list has six more types after
				// them, and the test fixes this whole list and its order.
				Assert.Equal(new[] { ".jpg", ".tif", ".cr2", ".crw", ".bmp", ".raw", ".gif", ".png" }, loaded.mainOpts.FileTypes.Cast<string>());
				Assert.Equal("/tmp/one.gbseqn", loaded.mainOpts.GetRecentProjectName(0));
				// add_Flag registers showAboutDetails without turning it on, so two flags come
				// back and only the one given true by set_Flag reads true.
				Assert.Equal(2, loaded.debugOpts.FlagList.Count);
				Assert.False(loaded.debugOpts.get_Flag("showAboutDetails"));
				Assert.True(loaded.debugOpts.get_Flag("showProjectInfoInDebugPanel"));
				// Never set directly here, yet expected to read true after this load.
				Assert.True(loaded.debugOpts.showDebugPanel.Value);
			}
			finally
			{
				if (saved == null)
				{
					File.Delete(Opts.pathName);
				}
				else
				{
					File.WriteAllText(Opts.pathName, saved);
				}
			}
		}

		[Fact]
		public void AZeroFrameRateKeepsTheOtherSavedOptions()
		{
			Opts saved = new Opts();
			// A zero frame rate is saved beside a real output folder; the form must still take the
			// folder from the same file, so one bad value does not cost the rest.
			saved.mainOpts.PreviewFrameRate = 0;
			saved.mainOpts.DefaultOutputFolder = "/tmp/output";
			// StartWith deletes any old file and then saves these options, so the form loads
			// exactly them.
			using (MainForm form = FormDriver.StartWith(saved))
			{
				Assert.Equal("/tmp/output", FormDriver.Get<Opts>(form, "opts").mainOpts.DefaultOutputFolder);
			}
		}

		[Fact]
		public void FileTypesAndRecentProjectsAreListedOnce()
		{
			MainOptions options = new MainOptions();
			options.AddFileType(".jpg");
			options.AddFileType(".JPG");
			options.AddFileType(".png");
			// Adding .JPG after .jpg leaves one entry, so types are matched without regard to case
			// and the first spelling is kept.
			Assert.Equal(new[] { ".jpg", ".png" }, options.FileTypes.Cast<string>());

			options.AddRecentProject("/p/a.gbseqn");
			options.AddRecentProject("/p/b.gbseqn");
			// A project path that differs only in case moves to the front with its new spelling,
			// and the list still holds two entries.
			options.AddRecentProject("/P/A.gbseqn");
			Assert.Equal(2, options.NumberRecentProjects());
			Assert.Equal("/P/A.gbseqn", options.GetRecentProjectName(0));
			Assert.Equal("/p/b.gbseqn", options.GetRecentProjectName(1));

			// The clone gets a project and a type, but the original keeps its counts, so Clone
			// must copy both lists rather than share them.
			MainOptions clone = (MainOptions)options.Clone();
			clone.AddRecentProject("/p/c.gbseqn");
			clone.AddFileType(".gif");
			Assert.Equal(2, options.NumberRecentProjects());
			Assert.Equal(2, options.FileTypes.Count);
		}

		[Fact]
		public void OptionsDialogAppliesItsTabsOnOkOnly()
		{
			using (MainForm form = FormDriver.Start())
			{
				// Taken once. After Cancel it must be unchanged, and after OK it must show the new
				// flag, so the form applies OK by changing this same object.
				Opts opts = FormDriver.Get<Opts>(form, "opts");
				// The dialog gets a higher frame rate, allows deletion and sets a debug flag, then
				// is cancelled; none of this may reach the form.
				FormDriver.OnDialog = dialog =>
				{
					TabControl tabs = FormDriver.Controls(dialog).OfType<TabControl>().Single();
					Assert.Equal(new[] { "Main", "Debug" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
					FormDriver.Controls(dialog).OfType<NumericUpDown>().Single().Value = 20;
					FormDriver.Controls(dialog).OfType<CheckBox>().Single(box => box.Text == "Allow deleting files").Checked = true;
					CheckedListBox flags = FormDriver.Controls(dialog).OfType<CheckedListBox>().Single();
					flags.SetItemChecked(flags.Items.IndexOf("showProjectInfoInDebugPanel"), true);
					dialog.DialogResult = DialogResult.Cancel;
				};
				FormDriver.Click(form, "optionsToolStripMenuItem_Click");
				// The frame timer keeps its earlier interval. After OK with 20 frames it is 50,
				// which is 1000 ms divided by the rate.
				Assert.Equal(33, FormDriver.Get<Timer>(form, "fTimer").Interval);
				Assert.False(opts.mainOpts.AllowDelete);
				Assert.False(opts.debugOpts.get_Flag("showProjectInfoInDebugPanel"));

				// += keeps the first handler, which makes the same edits and answers Cancel; this
				// one then overrides the answer with OK, so the edits are applied.
				FormDriver.OnDialog += dialog => dialog.DialogResult = DialogResult.OK;
				FormDriver.Click(form, "optionsToolStripMenuItem_Click");
				Assert.Equal(50, FormDriver.Get<Timer>(form, "fTimer").Interval);
				// OwnEnabled reads the button's own flag, so the check holds even if a parent of
				// the button is disabled.
				Assert.True(FormDriver.OwnEnabled(FormDriver.Get<Button>(form, "buttonDelete")));
				Assert.True(opts.debugOpts.get_Flag("showProjectInfoInDebugPanel"));
				// With showProjectInfoInDebugPanel on, the form writes project details into its
				// debug text box.
				Assert.Contains("Project = ", FormDriver.Get<TextBox>(form, "debugOut").Text);
			}
		}
	}
}

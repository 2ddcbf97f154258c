/*
 * Checks saving, opening and replacing projects through the main window, and the settings dialog
 * that edits a project's setup. Each test starts the form with FormDriver and calls its private
 * methods and click handlers. Message boxes are answered from FormDriver.Answers, and their texts
 * are read back from FormDriver.Messages. Checked files are read back as the names of the
 * CameraFile entries the tree reports as checked.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configuration;
using Xunit;

namespace Security.Tests
{
	public class ProjectTests
	{
		static string[] Checked(MainForm form)
		{
			// Names come in the order the tree returns its checked nodes.
			return FormDriver.Tree(form).GetCheckedNodes().Cast<CameraFile>().Select(file => file.Name).ToArray();
		}

		[Fact]
		public void SavedProjectLoadsBackWithItsSetupAndCheckedFiles()
		{
			string source = SourceTreeTests.MakeSource();
			string path = Path.Combine(FormDriver.NewFolder(), "shoot.gbseqn");
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, source);
				// Check waits until the form has gathered the checked files, so the save below
				// sees both.
				FormDriver.Check(form, FormDriver.Node(form, "b.jpg"), TriStateTreeView.CheckState.Checked);
				FormDriver.Check(form, FormDriver.Node(form, "g.jpg"), TriStateTreeView.CheckState.Checked);
				Project.Setup setup = FormDriver.Project(form).Setup;
				// Each setup field changed here is compared after the reload, including one entry
				// in each per-interleave list.
				setup.DestFolder = "/tmp/out";
				setup.DeinterleaveOutput = true;
				setup.CreateOutputRootNodeSubfolder = true;
				setup.DeinterleavePreview = true;
				setup.InterleaveIndexPreview = 2;
				setup.FilePrefix = "Shot_";
				setup.DeinterleaveFolderNames[1] = "Mid";
				setup.DeinterleaveStartingImageNumbers[2] = 7;
				FormDriver.Call(form, "SaveProject", path);
				// Saving names the window after the file and puts the path first among recent
				// projects.
				Assert.Equal("Security: shoot.gbseqn", form.Text);
				Assert.Equal(path, FormDriver.Get<Options.Opts>(form, "opts").mainOpts.GetRecentProjectName(0));

				// New gives an untitled project with nothing checked.
				FormDriver.Click(form, "newToolStripMenuItem_Click");
				Assert.Equal("Security: Untitled.gbseqn", form.Text);
				Assert.Empty(Checked(form));

				// A changed project is asked about first; Cancel keeps it.
				FormDriver.Scan(form, source);
				FormDriver.Check(form, FormDriver.Node(form, "c.jpg"), TriStateTreeView.CheckState.Checked);
				// Cancel to the save question stops the open, so OpenProject returns false and the
				// new check on c.jpg stays.
				FormDriver.Answers.Enqueue(DialogResult.Cancel);
				Assert.False((bool)FormDriver.Call(form, "OpenProject", path));
				Assert.StartsWith("Save ", FormDriver.Messages.Last());
				Assert.Equal(new[] { "c.jpg" }, Checked(form));
				// No discards the changes, and the saved project loads.
				FormDriver.Answers.Enqueue(DialogResult.No);
				Assert.True((bool)FormDriver.Call(form, "OpenProject", path));
				setup = FormDriver.Project(form).Setup;
				Assert.Equal(source, setup.SourceFolder);
				Assert.Equal("/tmp/out", setup.DestFolder);
				Assert.True(setup.DeinterleaveOutput && setup.CreateOutputRootNodeSubfolder && setup.DeinterleavePreview);
				Assert.Equal(2, setup.InterleaveIndexPreview);
				Assert.Equal("Shot_", setup.FilePrefix);
				// The folder-name list comes back with 32 entries. The defaults, Interleave01 and
				// Interleave03, surround the one renamed entry.
				Assert.Equal(32, setup.DeinterleaveFolderNames.Count);
				Assert.Equal(new object[] { "Interleave01", "Mid", "Interleave03" }, setup.DeinterleaveFolderNames.GetRange(0, 3).ToArray());
				// Starting numbers are 1 except the one set to 7.
				Assert.Equal(new[] { 1, 1, 7, 1 }, setup.DeinterleaveStartingImageNumbers.Take(4));
				// b.jpg was checked first, yet g.jpg is expected first, so the order follows the
				// tree, not the order of the checks.
				Assert.Equal(new[] { "g.jpg", "b.jpg" }, Checked(form));
			}
		}

		[Fact]
		public void AFileThatIsNotAProjectGivesAnErrorAndANewProject()
		{
			string path = Path.Combine(FormDriver.NewFolder(), "broken.gbseqn");
			File.WriteAllText(path, "not a project");
			using (MainForm form = FormDriver.Start())
			{
				// The text file is not a project, so opening it returns false, reports an error
				// and leaves an untitled project.
				Assert.False((bool)FormDriver.Call(form, "OpenProject", path));
				Assert.StartsWith("Error opening project file", FormDriver.Messages.Last());
				Assert.Equal("Security: Untitled.gbseqn", form.Text);
			}
		}

		[Fact]
		public void SettingsReplaceTheSetupOnOkAndAChangedProjectAsksBeforeNew()
		{
			using (MainForm form = FormDriver.Start())
			{
				// Kept to compare by reference: Cancel must leave this object in place, and OK
				// must replace it.
				Project.Setup before = FormDriver.Project(form).Setup;
				System.Exception editError = null;
				FormDriver.OnDialog = dialog =>
				{
					FormDriver.Controls(dialog).OfType<CheckBox>().Single(box => box.Name == "checkBoxCreateOutputRootNodeSubfolder").Checked = true;
					// A double click with no row selected edits nothing.
					ListBox names = FormDriver.Controls(dialog).OfType<ListBox>().Single(box => box.Name == "listBoxInterleaveFolders");
					names.ClearSelected();
					editError = Record.Exception(() => FormDriver.Call(names, "OnDoubleClick", System.EventArgs.Empty));
					dialog.DialogResult = DialogResult.Cancel;
				};
				FormDriver.Click(form, "projectSettingsToolStripMenuItem_Click");
				Assert.Null(editError);
				Assert.Same(before, FormDriver.Project(form).Setup);
				Assert.False(before.CreateOutputRootNodeSubfolder);

				// The first handler makes the same edits again, and this one then answers OK.
				FormDriver.OnDialog += dialog => dialog.DialogResult = DialogResult.OK;
				FormDriver.Click(form, "projectSettingsToolStripMenuItem_Click");
				// OK installs a new Setup object rather than editing the old one, and marks the
				// project changed.
				Assert.NotSame(before, FormDriver.Project(form).Setup);
				Assert.True(FormDriver.Project(form).Setup.CreateOutputRootNodeSubfolder);
				Assert.True(FormDriver.Project(form).changed);

				// The changed project brings up the save question on New; Cancel keeps the edited
				// setup.
				FormDriver.Answers.Enqueue(DialogResult.Cancel);
				FormDriver.Click(form, "newToolStripMenuItem_Click");
				Assert.StartsWith("Save ", FormDriver.Messages.Last());
				Assert.True(FormDriver.Project(form).Setup.CreateOutputRootNodeSubfolder);
				// No to the same question on Close discards the project, and the new setup no
				// longer has the flag.
				FormDriver.Answers.Enqueue(DialogResult.No);
				FormDriver.Click(form, "closeToolStripMenuItem_Click");
				Assert.False(FormDriver.Project(form).Setup.CreateOutputRootNodeSubfolder);
			}
		}
	}
}

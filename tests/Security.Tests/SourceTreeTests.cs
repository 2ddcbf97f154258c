/*
 * Tests that scan a temporary folder built by MakeSource into a MainForm through FormDriver, then
 * check the tree layout, group numbers, checking, deletion and preview playback. Each form test
 * scans first, so the tree nodes carry CameraFile tags. Groups and Checked read group numbers and
 * checked names back from those tags. One test drives TriStateTreeView on its own, using plain
 * string tags.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configuration;
using SellaNo;
using Xunit;

namespace Security.Tests
{
	public class SourceTreeTests
	{
		/// <summary>
		/// a.jpg to f.jpg in groups 1, 2, 3, 1, 2, 3 by the folder's ImageLog.xml, notes.txt, and
		/// g.jpg and h.jpg in sub/.
		/// </summary>
		public static string MakeSource()
		{
			string folder = FormDriver.NewFolder();
			Directory.CreateDirectory(Path.Combine(folder, "sub"));
			ImageLog log = new ImageLog();
			int i = 0;
			foreach (string name in new[] { "a", "b", "c", "d", "e", "f" })
			{
				File.Copy(FormDriver.Data("exif.jpg"), Path.Combine(folder, name + ".jpg"));
				ImageInfo info = new ImageInfo();
				info.fileName = name + ".jpg";
				// Groups cycle 1 to 3 in name order: a gets 0 % 3 + 1 = 1, c gets 3, and d gets 3
				// % 3 + 1 = 1 again.
				info.InterleaveIndex = i++ % 3 + 1;
				log.list.Add(info);
			}
			log.SaveImageLog(Path.Combine(folder, "ImageLog.xml"));
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
			File.Copy(FormDriver.Data("noiso.jpg"), Path.Combine(folder, "sub", "g.jpg"));
			File.Copy(FormDriver.Data("noiso.jpg"), Path.Combine(folder, "sub", "h.jpg"));
			return folder;
		}

		/// <summary>
		/// Appends each named node's group number to its name, such as "a.jpg1", so that one array
		/// comparison checks names and groups together.
		/// </summary>
		static string[] Groups(MainForm form, params string[] names)
		{
			return names.Select(name => name + ((CameraFile)FormDriver.Node(form, name).Tag).imageInfo.InterleaveIndex).ToArray();
		}

		/// <summary>
		/// Names come in the order GetCheckedNodes returns them, which the assertions rely on.
		/// </summary>
		static string[] Checked(MainForm form)
		{
			return FormDriver.Tree(form).GetCheckedNodes().Cast<CameraFile>().Select(file => file.Name).ToArray();
		}

		[Fact]
		public void TreeChecksReachDownAndMixUp()
		{
			TriStateTreeView tree = new TriStateTreeView();
			TreeNode root = new TreeNode("root") { Tag = "root" };
			TreeNode folder = new TreeNode("folder") { Tag = "folder" };
			TreeNode[] files = new[] { "f1", "f2", "f3" }.Select(name => new TreeNode(name) { Tag = name }).ToArray();
			folder.Nodes.AddRange(new[] { files[0], files[1] });
			root.Nodes.AddRange(new[] { folder, files[2] });
			tree.Nodes.Add(root);
			int afterCheck = 0;
			tree.AfterCheck += (sender, e) => afterCheck++;

			// Checking the root cascades to every descendant, and GetCheckedNodes returns the tags
			// of folders and files alike in tree order.
			tree.SetCheckState(root, TriStateTreeView.CheckState.Checked);
			Assert.Equal(new object[] { "root", "folder", "f1", "f2", "f3" }, tree.GetCheckedNodes().ToArray());
			// Unchecking one child turns its ancestors Mixed, and Mixed nodes drop out of
			// GetCheckedNodes.
			tree.SetCheckState(files[0], TriStateTreeView.CheckState.Unchecked);
			Assert.Equal(TriStateTreeView.CheckState.Mixed, tree.GetCheckState(folder));
			Assert.Equal(TriStateTreeView.CheckState.Mixed, tree.GetCheckState(root));
			Assert.Equal(new object[] { "f2", "f3" }, tree.GetCheckedNodes().ToArray());
			tree.SetCheckState(files[1], TriStateTreeView.CheckState.Unchecked);
			Assert.Equal(TriStateTreeView.CheckState.Unchecked, tree.GetCheckState(folder));
			Assert.Equal(TriStateTreeView.CheckState.Mixed, tree.GetCheckState(root));
			// Three SetCheckState calls give three AfterCheck events, even though each call
			// changed several nodes.
			Assert.Equal(3, afterCheck);
		}

		[Fact]
		public void ScanListsFoldersThenFilesWithTheLogsGroups()
		{
			string folder = MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				TreeNode root = FormDriver.Tree(form).Nodes[0];
				// The subfolder is listed before the root's files.
				Assert.Equal(new[] { "sub", "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg", "f.jpg" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
				Assert.Equal("Contents: 8 files in 2 folder(s)", FormDriver.Get<Label>(form, "labelContents").Text);
				Assert.Contains(".txt", FormDriver.Get<ComboBox>(form, "comboBoxFileType").Items.Cast<string>());
				// g.jpg has no entry in the log and still reports group 1.
				Assert.Equal(new[] { "a.jpg1", "b.jpg2", "c.jpg3", "d.jpg1", "e.jpg2", "f.jpg3", "g.jpg1" }, Groups(form, "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg", "f.jpg", "g.jpg"));
				// The root's MaxInterleave matches the highest group in the log, which is 3.
				Assert.Equal(3, ((CameraFile)root.Tag).MaxInterleave);

				FormDriver.Check(form, root, TriStateTreeView.CheckState.Checked);
				Assert.Equal("Checked: 8 files and 2 folder(s)", FormDriver.Get<Label>(form, "labelChecked").Text);
				// Every checked file, but no folder, is expected to have a thumbnail once checking
				// finishes.
				Assert.All(FormDriver.Tree(form).GetCheckedNodes().Cast<CameraFile>().Where(file => !file.IsFolder), file => Assert.NotNull(file.BmThumb));
			}
		}

		[Fact]
		public void SetNumbersAFoldersFilesAndResetBringsBackTheLog()
		{
			string folder = MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				NumericUpDown value = FormDriver.Get<NumericUpDown>(form, "numericUpDownFolderInterleaveIndexMax");
				FormDriver.Tree(form).SelectedNode = FormDriver.Tree(form).Nodes[0];
				// With the root selected, Set renumbers its files by cycling 1..2, so c, which was
				// 3, becomes 1.
				value.Value = 2;
				FormDriver.Click(form, "buttonSet_Click");
				Assert.Equal(new[] { "a.jpg1", "b.jpg2", "c.jpg1", "d.jpg2", "e.jpg1", "f.jpg2" }, Groups(form, "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg", "f.jpg"));
				// Reset brings back the groups saved in ImageLog.xml.
				FormDriver.Click(form, "buttonResetInterleave_Click");
				Assert.Equal(new[] { "a.jpg1", "b.jpg2", "c.jpg3", "d.jpg1", "e.jpg2", "f.jpg3" }, Groups(form, "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg", "f.jpg"));

				// With a single file selected, Set gives that file the value directly rather than
				// cycling.
				FormDriver.Tree(form).SelectedNode = FormDriver.Node(form, "b.jpg");
				value.Value = 3;
				FormDriver.Click(form, "buttonSet_Click");
				Assert.Equal(new[] { "b.jpg3" }, Groups(form, "b.jpg"));
				FormDriver.Click(form, "buttonResetInterleave_Click");
				Assert.Equal(new[] { "b.jpg2" }, Groups(form, "b.jpg"));
			}
		}

		[Fact]
		public void CheckOneOfEveryNFromAFolderOrAFile()
		{
			string folder = MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				// An interval of 2 from the root checks g, then a, c and e: every second file
				// counted within each folder from its first file, with the subfolder coming first.
				FormDriver.Get<NumericUpDown>(form, "numericUpDownCheckInterval").Value = 2;
				FormDriver.Tree(form).SelectedNode = FormDriver.Tree(form).Nodes[0];
				FormDriver.Click(form, "buttonCheck_Click");
				Assert.Equal(new[] { "g.jpg", "a.jpg", "c.jpg", "e.jpg" }, Checked(form));

				FormDriver.Click(form, "buttonUncheck_Click");
				// Starting from b, the count begins at b and gives b, d, f.
				FormDriver.Tree(form).SelectedNode = FormDriver.Node(form, "b.jpg");
				FormDriver.Click(form, "buttonCheck_Click");
				Assert.Equal(new[] { "b.jpg", "d.jpg", "f.jpg" }, Checked(form));
			}
		}

		[Fact]
		public void DeleteRemovesTheSelectedFileAfterYes()
		{
			string folder = MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				// AllowDelete is set before the scan, and the test expects the Delete button to be
				// enabled after it.
				FormDriver.Get<Options.Opts>(form, "opts").mainOpts.AllowDelete = true;
				FormDriver.Scan(form, folder);
				Assert.True(FormDriver.OwnEnabled(FormDriver.Get<Button>(form, "buttonDelete")));
				FormDriver.Tree(form).SelectedNode = FormDriver.Node(form, "b.jpg");
				// The queued Yes answers the delete confirmation.
				FormDriver.Answers.Enqueue(DialogResult.Yes);
				FormDriver.Click(form, "buttonDelete_Click");
				Assert.False(File.Exists(Path.Combine(folder, "b.jpg")));
				Assert.Null(FormDriver.Node(form, "b.jpg"));
				Assert.Equal("Contents: 7 files in 2 folder(s)", FormDriver.Get<Label>(form, "labelContents").Text);
			}
		}

		[Fact]
		public void PlaybackStepsThroughTheCheckedFilesOfTheChosenGroup()
		{
			string folder = MakeSource();
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				FormDriver.Check(form, FormDriver.Tree(form).Nodes[0], TriStateTreeView.CheckState.Checked);
				FormDriver.Get<CheckBox>(form, "checkBoxPlay").Checked = true;
				ArrayList shown = new ArrayList();
				// Pumps until eight distinct files have appeared as previewNode, one for each
				// checked image.
				FormDriver.Pump(() => { CameraFile node = FormDriver.Get<CameraFile>(form, "previewNode"); if (node != null && !shown.Contains(node.Name)) shown.Add(node.Name); return shown.Count == 8; });
				Assert.Equal(8, shown.Count);

				FormDriver.Get<CheckBox>(form, "checkBoxPlay").Checked = false;
				// With deinterleaving on and group 2 chosen, every track bar position must show a
				// group 2 file.
				FormDriver.Get<NumericUpDown>(form, "numericUpDownPreviewInterleaveIndex").Value = 2;
				FormDriver.Get<CheckBox>(form, "checkBoxDeinterleavePreview").Checked = true;
				TrackBar trackBar = FormDriver.Get<TrackBar>(form, "trackBarPreview");
				trackBar.Value = trackBar.Maximum;
				for (int value = trackBar.Minimum; value <= trackBar.Maximum; value++)
				{
					trackBar.Value = value;
					Assert.Equal(2, FormDriver.Get<CameraFile>(form, "previewNode").imageInfo.InterleaveIndex);
				}

				// One checked file: playback wrapping to a group beyond the bar stays on its one place.
				FormDriver.Check(form, FormDriver.Tree(form).Nodes[0], TriStateTreeView.CheckState.Unchecked);
				FormDriver.Check(form, FormDriver.Node(form, "b.jpg"), TriStateTreeView.CheckState.Checked);
				FormDriver.Get<CheckBox>(form, "checkBoxPlay").Checked = true;
				FormDriver.Click(form, "TimerTick");
				Assert.Equal(0, trackBar.Value);
			}
		}
	}
}

/*
 * Checks the resequence run started by the main window's Doit button: the copies it writes, their
 * names and dates, the image log beside them, and where the output folder goes. Prepare starts a
 * form, scans a new source from SourceTreeTests.MakeSource, checks the root node so every file is
 * checked, and sets the output folder. Each test then clicks the button and reads what was
 * written. Entries turns a log into file:number:interleave strings, so a whole log compares in one
 * assertion. The first entry of FormDriver.Messages is the licence message shown at start, so the
 * program's own messages follow it.
 */
using System;
using System.IO;
using System.Linq;
using Configuration;
using SellaNo;
using Xunit;

namespace Security.Tests
{
	public class ResequenceTests
	{
		/// <summary>Scans a new source (see SourceTreeTests.MakeSource), checks all of it and sets the output folder.</summary>
		static MainForm Prepare(out string source, string output)
		{
			source = SourceTreeTests.MakeSource();
			MainForm form = FormDriver.Start();
			FormDriver.Scan(form, source);
			FormDriver.Check(form, FormDriver.Tree(form).Nodes[0], TriStateTreeView.CheckState.Checked);
			FormDriver.Project(form).Setup.DestFolder = output;
			return form;
		}

		static string[] Entries(string logFile)
		{
			return ImageLog.LoadImageLog(logFile).list.Cast<ImageInfo>().Select(info => info.fileName + ":" + info.ImageNumber + ":" + info.InterleaveIndex).ToArray();
		}

		[Fact]
		public void ResequenceCopiesTheCheckedFilesInOrderWithTheirDatesAndLog()
		{
			string output = FormDriver.NewFolder(), source;
			using (MainForm form = Prepare(out source, output))
			{
				FormDriver.Click(form, "buttonDoit_Click");
				// Only the licence message is allowed; the run itself reports nothing.
				Assert.Empty(FormDriver.Messages.Skip(1));
				// Eight copies named with a six-digit counter from 1, plus the log, and nothing
				// else in the folder.
				string[] names = Enumerable.Range(1, 8).Select(i => string.Format("Img_{0:d6}.jpg", i)).ToArray();
				Assert.Equal(names.Concat(new[] { "ImageLog.xml" }).OrderBy(name => name), Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(name => name));
				// a.jpg lands third, as Img_000003.jpg, with its bytes unchanged.
				Assert.Equal(File.ReadAllBytes(Path.Combine(source, "a.jpg")), File.ReadAllBytes(Path.Combine(output, names[2])));
				CameraFile a = (CameraFile)FormDriver.Node(form, "a.jpg").Tag;
				// The copy's write time matches the date the scan read for a.jpg to within a
				// millisecond.
				Assert.InRange((File.GetLastWriteTime(Path.Combine(output, names[2])) - a.date).TotalMilliseconds, -1, 1);
				// Three shots in group 1 come first, then groups 2 and 3, all numbered in one
				// running sequence.
				Assert.Equal(new[] { "Img_000001.jpg:1:1", "Img_000002.jpg:2:1", "Img_000003.jpg:3:1", "Img_000004.jpg:4:2", "Img_000005.jpg:5:3" }, Entries(Path.Combine(output, "ImageLog.xml")).Take(5));

				FormDriver.Scan(form, output);
				// A rescan of the output finds the same interleave index as the log, and the
				// root's MaxInterleave is the highest group, 3.
				Assert.Equal(2, ((CameraFile)FormDriver.Node(form, "Img_000004.jpg").Tag).imageInfo.InterleaveIndex);
				Assert.Equal(3, ((CameraFile)FormDriver.Tree(form).Nodes[0].Tag).MaxInterleave);
			}
		}

		[Fact]
		public void DeinterleaveWritesEachGroupToItsFolderAndNumbersOn()
		{
			string output = FormDriver.NewFolder(), source;
			using (MainForm form = Prepare(out source, output))
			{
				Project.Setup setup = FormDriver.Project(form).Setup;
				// Deinterleaving is turned on through the form's check box, not the setup.
				FormDriver.Get<System.Windows.Forms.CheckBox>(form, "checkBoxDeinterleave").Checked = true;
				setup.DeinterleaveFolderNames[0] = "Bright";
				setup.DeinterleaveFolderNames[1] = "Mid";
				// With resetting off, numbering starts from the stored numbers, so group 1 begins
				// at 5.
				setup.ResetStartingNumbers = false;
				setup.DeinterleaveStartingImageNumbers[0] = 5;
				FormDriver.Click(form, "buttonDoit_Click");
				// Each group has its own folder and log: Bright holds four shots numbered 5 to 8,
				// and the other two groups hold two each from 1. The third group uses its default
				// folder name.
				Assert.Equal(new[] { "Img_000005.jpg:5:1", "Img_000006.jpg:6:1", "Img_000007.jpg:7:1", "Img_000008.jpg:8:1" }, Entries(Path.Combine(output, "Bright", "ImageLog.xml")));
				Assert.Equal(new[] { "Img_000001.jpg:1:1", "Img_000002.jpg:2:1" }, Entries(Path.Combine(output, "Mid", "ImageLog.xml")));
				Assert.Equal(new[] { "Img_000001.jpg:1:1", "Img_000002.jpg:2:1" }, Entries(Path.Combine(output, "Interleave03", "ImageLog.xml")));
				Assert.Equal(File.ReadAllBytes(Path.Combine(source, "c.jpg")), File.ReadAllBytes(Path.Combine(output, "Interleave03", "Img_000001.jpg")));
				// Each starting number ends one past the last used: 9 after 5 to 8, 3 after 1 and
				// 2, and 1 for the unused fourth group.
				Assert.Equal(new[] { 9, 3, 3, 1 }, setup.DeinterleaveStartingImageNumbers.Take(4));

				// Resetting starts again at 1, so with overwriting off the second run meets the
				// existing Img_000001.jpg, and the first message after the licence names it.
				setup.ResetStartingNumbers = true;
				setup.OverwriteExistingOutputFiles = false;
				FormDriver.Click(form, "buttonDoit_Click");
				Assert.Contains("Img_000001.jpg", FormDriver.Messages[1]);
			}
		}

		[Fact]
		public void OutputFolderIsBesideTheSourceOrARootSubfolder()
		{
			string source;
			using (MainForm form = Prepare(out source, ""))
			{
				// With an empty output folder, the copies go beside the source in a folder named
				// after it plus -Resequenced.
				FormDriver.Click(form, "buttonDoit_Click");
				Assert.True(File.Exists(source + "-Resequenced" + Path.DirectorySeparatorChar + "Img_000008.jpg"));

				string output = FormDriver.NewFolder();
				FormDriver.Project(form).Setup.DestFolder = output;
				// With a root subfolder, the copies go under the output folder in a folder named
				// after the source plus _Resequenced, with an underscore, not a hyphen.
				FormDriver.Project(form).Setup.CreateOutputRootNodeSubfolder = true;
				FormDriver.Click(form, "buttonDoit_Click");
				Assert.True(File.Exists(Path.Combine(output, Path.GetFileName(source) + "_Resequenced", "Img_000008.jpg")));
			}
		}

		[Fact]
		public void ARescanLeavesNoneOfTheOldChecksToCopy()
		{
			string output = FormDriver.NewFolder(), source;
			using (MainForm form = Prepare(out source, output))
			{
				// A scan of a fresh source drops the earlier checks.
				FormDriver.Scan(form, SourceTreeTests.MakeSource());
				// Waits for the thumbnail worker after the rescan, so the click does not run
				// alongside it.
				FormDriver.Pump(() => FormDriver.Get<int>(form, "delayDoEvents") <= 0 && !FormDriver.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerGetFiles").IsBusy);
				FormDriver.Click(form, "buttonDoit_Click");
				// Nothing is checked, so the run writes nothing.
				Assert.Empty(Directory.GetFiles(output));
			}
		}

		[Fact]
		public void ThumbnailsEndingDuringAResequenceLeaveItsDialogOpen()
		{
			string output = FormDriver.NewFolder(), source;
			using (MainForm form = Prepare(out source, output))
			{
				System.ComponentModel.BackgroundWorker resequence = FormDriver.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerResequence");
				// Both workers are held after their own work. The thumbnail worker is still busy
				// when copying starts, and copying stays busy until it is released.
				System.Threading.ManualResetEvent thumbnails = FormDriver.Hold(form, "backgroundWorkerGetFiles");
				System.Threading.ManualResetEvent copying = FormDriver.Hold(form, "backgroundWorkerResequence");
				// Unchecking b.jpg sets the thumbnail worker going, and the Pump waits until it
				// has started.
				FormDriver.Tree(form).SetCheckState(FormDriver.Node(form, "b.jpg"), TriStateTreeView.CheckState.Unchecked);
				Assert.True(FormDriver.Pump(() => FormDriver.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerGetFiles").IsBusy));
				bool closedWhileCopying = false;
				FormDriver.OnDialog = dialog =>
				{
					// Records whether copying was still going when the dialog closed. The
					// thumbnail worker is released at once and copying a second later.
					dialog.FormClosed += (sender, e) => closedWhileCopying = resequence.IsBusy;
					thumbnails.Set();
					System.Threading.Tasks.Task.Delay(1000).ContinueWith(task => copying.Set());
				};
				FormDriver.Click(form, "buttonDoit_Click");
				FormDriver.Pump(() => !resequence.IsBusy);
				// The dialog must stay open until copying ends, not close when the thumbnail
				// worker finishes.
				Assert.False(closedWhileCopying);
			}
		}

		[Fact]
		public void ALogThatCannotBeWrittenIsReported()
		{
			string output = FormDriver.NewFolder(), source;
			// A folder named ImageLog.xml takes the log's place, so writing the log fails and the
			// last message names it.
			Directory.CreateDirectory(Path.Combine(output, "ImageLog.xml"));
			using (MainForm form = Prepare(out source, output))
			{
				FormDriver.Click(form, "buttonDoit_Click");
				Assert.Contains("ImageLog.xml", FormDriver.Messages.Last());
			}
		}

		[Fact]
		public void AnOutputFolderInsideTheSourceIsRefused()
		{
			string source;
			// The output folder given here is replaced below by a folder inside the source.
			using (MainForm form = Prepare(out source, null))
			{
				FormDriver.Project(form).Setup.DestFolder = Path.Combine(source, "sub");
				FormDriver.Click(form, "buttonDoit_Click");
				Assert.Equal("Output folder cannot be a subfolder of input folder", FormDriver.Messages.Last());
				// The refused run writes nothing, so the subfolder keeps the two files it already
				// had.
				Assert.Equal(2, Directory.GetFiles(Path.Combine(source, "sub")).Length);
			}
		}
	}
}

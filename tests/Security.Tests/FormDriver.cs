// Drives the program's main window as a user would, behind the licence check: the licence
// message box is closed as by a click on OK, and the form's handlers are then called directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
	static class FormDriver
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>Texts of the message boxes shown, in order.</summary>
		public static List<string> Messages = new List<string>();
		/// <summary>Answers given to the next message boxes; OK when none is queued.</summary>
		public static Queue<DialogResult> Answers = new Queue<DialogResult>();
		/// <summary>Acts on a dialog of the program when it is shown.</summary>
		public static Action<Form> OnDialog;
		static Timer timer;
		static HashSet<Form> seen = new HashSet<Form>();

		static void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (!form.Visible || seen.Contains(form))
				{
					continue;
				}
				if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
				{
					seen.Add(form);
					Messages.Add((string)form.GetType().GetField("msgbox_text", Any).GetValue(form));
					form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
				}
				else if (!(form is MainForm) && OnDialog != null)
				{
					seen.Add(form);
					OnDialog(form);
				}
			}
		}

		/// <summary>Starts the program's main window as Program.Main does, past the licence message,
		/// as a new user: without an options file.</summary>
		public static MainForm Start(params string[] args)
		{
			return StartWith(null, args);
		}

		/// <summary>Starts as Start does, with these options saved first when given.</summary>
		public static MainForm StartWith(Options.Opts saved, params string[] args)
		{
			new Options.Opts();
			File.Delete(Options.Opts.pathName);
			if (saved != null)
			{
				saved.OptsSave();
			}
			// The form keeps its working state in static fields: a new process starts with these.
			Dictionary<string, object> fresh = new Dictionary<string, object> { { "checkedIndexes", new System.Collections.ArrayList() },
				{ "nodesChecked", new System.Collections.ArrayList() }, { "delayDoEvents", 0 }, { "previewNode", null }, { "selectedNode", null }, { "playImages", true } };
			foreach (KeyValuePair<string, object> field in fresh)
			{
				typeof(MainForm).GetField(field.Key, Any).SetValue(null, field.Value);
			}
			Messages.Clear();
			Answers.Clear();
			OnDialog = null;
			if (timer == null)
			{
				timer = new Timer();
				timer.Interval = 50;
				timer.Tick += Tick;
			}
			timer.Start();
			MainForm form = new MainForm(args);
			// A test's form is disposed, not closed by a user: its closing handler, which saves the
			// options and asks about the project, is taken off so a late close can't reach the next test.
			form.FormClosing -= ClosingHandler(form);
			form.Show();
			Pump(() => false, 200);
			return form;
		}

		/// <summary>The form's own closing handler, which asks about the project and saves the options.</summary>
		public static FormClosingEventHandler ClosingHandler(MainForm form)
		{
			return (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, typeof(MainForm).GetMethod("OnClosing", Any, null, new[] { typeof(object), typeof(FormClosingEventArgs) }, null));
		}

		/// <summary>Keeps the form's worker busy after its own work, as a long run would, until the
		/// returned gate is set.</summary>
		public static System.Threading.ManualResetEvent Hold(MainForm form, string worker)
		{
			System.Threading.ManualResetEvent gate = new System.Threading.ManualResetEvent(false);
			Get<System.ComponentModel.BackgroundWorker>(form, worker).DoWork += (sender, e) => gate.WaitOne(10000);
			return gate;
		}

		/// <summary>Runs the message loop until the condition holds or the time is up.</summary>
		public static bool Pump(Func<bool> until, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				if (until())
				{
					return true;
				}
				System.Threading.Thread.Sleep(10);
			}
			return until();
		}

		public static object Call(object target, string method, params object[] args)
		{
			try
			{
				return target.GetType().GetMethod(method, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>Calls an event handler of the form as a click would.</summary>
		public static void Click(object target, string handler)
		{
			Call(target, handler, target, EventArgs.Empty);
		}

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, Any).GetValue(target);
		}

		/// <summary>Every control inside the given one, at any depth.</summary>
		public static IEnumerable<Control> Controls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
		}

		/// <summary>Whether the control itself is enabled, apart from its parents (Mono's own flag).</summary>
		public static bool OwnEnabled(Control control)
		{
			return (bool)typeof(Control).GetField("is_enabled", Any).GetValue(control);
		}

		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, Any).SetValue(target, value);
		}

		public static Project.Proj Project(MainForm form)
		{
			return Get<Project.Proj>(form, "theProject");
		}

		public static TriStateTreeView Tree(MainForm form)
		{
			return Get<TriStateTreeView>(form, "triStateTreeViewInput");
		}

		/// <summary>Makes folder the source and rescans it, as Browse does.</summary>
		public static void Scan(MainForm form, string folder)
		{
			Project(form).Setup.SourceFolder = folder;
			Call(form, "RefreshFileTree");
		}

		/// <summary>Sets a node's check as a click on its box does and waits until the form has
		/// gathered the checked files and made their thumbnails.</summary>
		public static void Check(MainForm form, TreeNode node, TriStateTreeView.CheckState state)
		{
			Tree(form).SetCheckState(node, state);
			int files = 0;
			foreach (CameraFile file in Tree(form).GetCheckedNodes())
			{
				files += file.IsFolder ? 0 : 1;
			}
			Assert.True(Pump(() => Get<int>(form, "delayDoEvents") <= 0 && Get<System.Collections.ArrayList>(form, "checkedIndexes").Count == files
				&& !Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerGetFiles").IsBusy));
		}

		/// <summary>The tree node of the file or folder with this name.</summary>
		public static TreeNode Node(MainForm form, string name)
		{
			foreach (CameraFile file in Get<System.Collections.ArrayList>(form, "theFileList"))
			{
				if (file.Name == name)
				{
					return file.treeNode;
				}
			}
			return null;
		}

		/// <summary>A new empty folder under the system's temporary folder.</summary>
		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "security-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>A test picture shipped in data/.</summary>
		public static string Data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}
	}
}

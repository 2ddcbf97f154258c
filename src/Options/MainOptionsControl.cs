/*
 * Edits the options a user sets in a MainOptions: preview frame rate, default folders and the
 * start-up and file handling choices. Built like DebugOptionsControl: the Options setter fills
 * the controls, the getter writes them back into the same object and returns it, and Panel hands
 * the inner panel to OptionsDialog.AddPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Options
{
	public class MainOptionsControl : System.Windows.Forms.UserControl
	{
		#region Data
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown numericUpDownPreviewFrameRate;
		private System.Windows.Forms.TextBox textBoxDefaultProjectFolder;
		private System.Windows.Forms.TextBox textBoxDefaultInputFolder;
		private System.Windows.Forms.TextBox textBoxDefaultOutputFolder;
		private System.Windows.Forms.CheckBox checkBoxLoadMostRecentProject;
		private System.Windows.Forms.CheckBox checkBoxAllowOverwrite;
		private System.Windows.Forms.CheckBox checkBoxAllowDelete;

		/// <summary>
		/// Must be assigned through the Options setter before the getter runs.
		/// </summary>
		private MainOptions options;
		#endregion

		public MainOptionsControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.numericUpDownPreviewFrameRate = new System.Windows.Forms.NumericUpDown();
			this.textBoxDefaultProjectFolder = new System.Windows.Forms.TextBox();
			this.textBoxDefaultInputFolder = new System.Windows.Forms.TextBox();
			this.textBoxDefaultOutputFolder = new System.Windows.Forms.TextBox();
			this.checkBoxLoadMostRecentProject = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowOverwrite = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowDelete = new System.Windows.Forms.CheckBox();
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(357, 209);
			this.numericUpDownPreviewFrameRate.Minimum = 1;
			this.numericUpDownPreviewFrameRate.Maximum = 60;
			AddRow("Preview frames per second", this.numericUpDownPreviewFrameRate, 0);
			AddRow("Default project folder", this.textBoxDefaultProjectFolder, 1);
			AddRow("Default input folder", this.textBoxDefaultInputFolder, 2);
			AddRow("Default output folder", this.textBoxDefaultOutputFolder, 3);
			this.checkBoxLoadMostRecentProject.Text = "Load most recent project at start";
			AddRow(null, this.checkBoxLoadMostRecentProject, 4);
			this.checkBoxAllowOverwrite.Text = "New projects overwrite existing output files";
			AddRow(null, this.checkBoxAllowOverwrite, 5);
			this.checkBoxAllowDelete.Text = "Allow deleting files";
			AddRow(null, this.checkBoxAllowDelete, 6);
			this.Controls.Add(this.panel1);
			this.Name = "MainOptionsControl";
			this.Size = new System.Drawing.Size(357, 209);
		}

		/// <summary>
		/// Places a control in row i, after its label when it has one.
		/// </summary>
		private void AddRow(string label, Control control, int i)
		{
			int left = 3;
			if (label != null)
			{
				Label labelRow = new Label();
				labelRow.Text = label;
				labelRow.SetBounds(3, 6 + 27 * i, 165, 20);
				this.panel1.Controls.Add(labelRow);
				left = 171;
			}
			control.SetBounds(left, 3 + 27 * i, 357 - left - 6, 20);
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.Controls.Add(control);
		}

		#region Properties
		public MainOptions Options
		{
			get
			{
				options.PreviewFrameRate = (int)numericUpDownPreviewFrameRate.Value;
				options.DefaultProjectFolder = textBoxDefaultProjectFolder.Text;
				options.DefaultInputFolder = textBoxDefaultInputFolder.Text;
				options.DefaultOutputFolder = textBoxDefaultOutputFolder.Text;
				options.LoadMostRecentProject = checkBoxLoadMostRecentProject.Checked;
				options.AllowOverwrite = checkBoxAllowOverwrite.Checked;
				options.AllowDelete = checkBoxAllowDelete.Checked;
				return options;
			}
			set
			{
				options = value;
				numericUpDownPreviewFrameRate.Value = Math.Max(numericUpDownPreviewFrameRate.Minimum, Math.Min(numericUpDownPreviewFrameRate.Maximum, options.PreviewFrameRate));
				textBoxDefaultProjectFolder.Text = options.DefaultProjectFolder;
				textBoxDefaultInputFolder.Text = options.DefaultInputFolder;
				textBoxDefaultOutputFolder.Text = options.DefaultOutputFolder;
				checkBoxLoadMostRecentProject.Checked = options.LoadMostRecentProject;
				checkBoxAllowOverwrite.Checked = options.AllowOverwrite;
				checkBoxAllowDelete.Checked = options.AllowDelete;
			}
		}

		/// <summary>
		/// Exposes the inner panel for the options dialog.
		/// </summary>
		public Panel Panel
		{
			get
			{
				return panel1;
			}
		}
		#endregion
	}
}

/*
 * Shown modal while a resequence run copies files. The run's completion handler closes it; a
 * user who closes it, or presses Stop, ends the run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Configuration
{
	public class ResequenceDialog : Form
	{
		public ResequenceDialog(Form owner)
		{
			Owner = owner;
			Text = "Resequence";
			ClientSize = new Size(300, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			Label label = new Label();
			label.SetBounds(12, 12, 276, 20);
			label.Text = "Copying the checked files...";
			Button buttonStop = new Button();
			buttonStop.SetBounds(213, 45, 75, 23);
			buttonStop.Text = "Stop";
			buttonStop.DialogResult = DialogResult.Cancel;
			CancelButton = buttonStop;
			Controls.Add(label);
			Controls.Add(buttonStop);
		}
	}
}

/*
 * The debug panel: a read-only text view docked along the bottom of the main window, into which
 * the form writes debug output such as the project info.
 */
using System;
using System.Windows.Forms;

namespace Options
{
	public class DebugLogControl : System.Windows.Forms.TextBox
	{
		public DebugLogControl()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Vertical;
			Dock = DockStyle.Bottom;
			Height = 100;
		}

		public void AppendLine(string line)
		{
			AppendText(line + Environment.NewLine);
		}
	}
}

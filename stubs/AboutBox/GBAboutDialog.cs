/*
 * Stand-in for the maker's about box, which can't be had here: it shows the running program's
 * name and version (from its assembly) and, while ShowDetails is on, the caller's extra text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GBAboutBox
{
	public class GBAboutDialog : Form
	{
		public bool ShowRegistration;
		public bool ShowDetails;
		public string ExtraText = "";

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// The program is the owner's assembly, or the one that started the process.
			AssemblyName program = (owner != null ? owner.GetType().Assembly : Assembly.GetEntryAssembly()).GetName();
			Text = "About " + program.Name;
			ClientSize = new Size(420, ShowDetails ? 240 : 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Label text = new Label();
			text.SetBounds(12, 12, 396, ClientSize.Height - 53);
			text.Text = string.Format("{0}{1}Version {2}", program.Name, Environment.NewLine, program.Version);
			if (ShowDetails)
			{
				text.Text += Environment.NewLine + Environment.NewLine + ExtraText;
			}
			Button buttonOK = new Button();
			buttonOK.SetBounds(333, ClientSize.Height - 35, 75, 23);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			AcceptButton = buttonOK;
			Controls.Add(text);
			Controls.Add(buttonOK);
			return base.ShowDialog(owner);
		}
	}
}

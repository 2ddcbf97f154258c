/*
 * The start: shows the splash and runs the main window, which closes the splash when it is built
 * and opens a project file given as the first argument.
 */
using System;
using System.Windows.Forms;

namespace Configuration
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			SplashForm.ShowSplash();
			Application.Run(new MainForm(args));
		}
	}
}

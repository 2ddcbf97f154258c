/*
 * Shows a borderless splash picture that fades in on the calling thread and fades out when closed.
 * ShowTimed keeps one static instance and raises its opacity in twenty sleeps, and the timer
 * interval it picks also sets the fade-out pace; an interval of 1 means close at once. CloseSplash
 * posts Close to the form's thread, and OnClosing then cancels each close while opacity is above
 * zero, lowering it by 0.05 and restarting the timer, whose tick calls Close again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configuration
{
	internal sealed class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timer1;
		internal static Configuration.SplashForm instance;
		internal static System.Threading.Thread splashThread;

		private System.ComponentModel.IContainer components;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The window is sized to the background picture after designer layout; pixels matching
			// the Fuchsia key show through.
			Size = BackgroundImage.Size;
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			BackColor = Color.Fuchsia;
			TransparencyKey = Color.Fuchsia;

			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}
			timer1 = new System.Windows.Forms.Timer(components);
	
		}

		public static void ShowSplash()
		{
			ShowTimed(0);
		}

		// Fade in over the specified number of milliseconds.
		public static void ShowTimed(int waitTime)
		{
			// Does nothing while an instance exists, so repeated calls never show a second splash.
			if (instance == null)
			{
				instance = new Configuration.SplashForm();
				instance.Opacity = 0.0;
				instance.Show();
				Application.DoEvents();
				if (waitTime > 0)
				{
					// Twenty steps of 0.05: waitTime 1000 gives 50 ms sleeps and timer ticks, so
					// fading out also takes about a second. A step is at least 1 ms.
					int singleSleep = Math.Max(1, (int)Math.Round(((double)waitTime / 20.0)));
					instance.timer1.Interval = singleSleep;
					for (int i=0; i<=waitTime; i += singleSleep)
					{
						System.Threading.Thread.Sleep(singleSleep);
						instance.Opacity += 0.05;	
					}
				}
	            else
				{
					instance.timer1.Interval = 1;
				}

	            instance.Opacity = 1.0;
			}
		}

		public static void CloseSplash()
		{
			// Need invoke because we are closing from a different thread.
			if (instance != null)
			{
				// BeginInvoke queues Close on the thread that owns the form and returns without
				// waiting.
				instance.BeginInvoke( new MethodInvoker(instance.Close) );
				Application.DoEvents();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.Close();
		}


		//--------------------------------------------------------------------
		//
		// Summary:     Possibly fade out the splash screen when closing.
		//
		// Parameters:  e - closing event information.
		//
		// Globals:     None
		//
		protected override void OnClosing(CancelEventArgs e)
		{
			// First, defer to the base class implementation.
			base.OnClosing(e);

			// Interval 1 comes from a zero or very short waitTime and skips the fade.
			if (timer1.Interval == 1)
			{
				e.Cancel = false;
				instance = null;
				return;
			}
			

			// Determine if we are the last form visible and if we are still partially visible.
			if (Application.OpenForms.Count > 1)
			{
				// There are multiple forms, so close this splash forom.
				if (Opacity > 0.0)
				{
					e.Cancel = true;
					Opacity -= 0.05;
					// Removing before adding keeps exactly one handler attached however many times
					// this runs.
					timer1.Tick -= new EventHandler(timer1_Tick);
					timer1.Tick += new EventHandler(timer1_Tick);
					timer1.Start();
				}
				else
				{
					e.Cancel = false;
					timer1.Stop();
					// Clearing instance lets ShowTimed create a new splash later.
					instance = null;
				}
			}
			else
			{
				// This is the last form, so we need to insure that exit can be cancelled
				// if being closed from a different thread..
				if (Opacity > 0.0)
				{
					// With no other form open, the fade runs here by sleeping and calling Close
					// re-entrantly, not through the timer.
					System.Threading.Thread.Sleep(timer1.Interval);
					instance.Opacity -= 0.05;
					Close();
				}
				else
				{
					e.Cancel = false;
					instance = null;
				}
			}
	
		}



		private void timer1_Tick(object sender, EventArgs e)
		{
			Close();
		}

		//--------------------------------------------------------------------
		//
		// Summary:     Override the Dispose method in order to dispose resources 
		//              not under the control of the garbage collector.
		//
		// Parameters:  disposing - true when called from Dispose(),
		//                          false when called from Finalize().
		//
		// Globals:     None.
		//
		protected override void Dispose(bool disposing)
		{
			// If the components container exists, then allow it to dispose of those resources.
			if (disposing && components != null)
			{
				// delegate disposal to all embedded objects.
				components.Dispose();
			}

			// Defer to the base class implementation.
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration.SplashForm));
			this.SuspendLayout();
			// 
			// Splash
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(456, 280);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Splash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Splash";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * DebugOptionsControl mirrors a DebugOptions flag set in a checked list.
 */
using System;
using System.Windows.Forms;

namespace Options
{
	/// <summary>
	/// Shows each flag of a DebugOptions object as a checkbox. The list changes only the displayed
	/// checks; the flags themselves are written back only when the Options getter is read.
	/// </summary>
	public class DebugOptionsControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container only on an explicit Dispose. The base
			// class then disposes the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonCheckAll = new System.Windows.Forms.Button();
			this.buttonUncheckAll = new System.Windows.Forms.Button();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonCheckAll);
			this.panel1.Controls.Add(this.buttonUncheckAll);
			this.panel1.Controls.Add(this.checkedListBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(357, 209);
			this.panel1.TabIndex = 1;
			// 
			// buttonCheckAll
			// 
			this.buttonCheckAll.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonCheckAll.Location = new System.Drawing.Point(3, 178);
			this.buttonCheckAll.Name = "buttonCheckAll";
			this.buttonCheckAll.Size = new System.Drawing.Size(75, 23);
			this.buttonCheckAll.TabIndex = 3;
			this.buttonCheckAll.Text = "Check All";
			this.buttonCheckAll.UseVisualStyleBackColor = true;
			this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
			// 
			// buttonUncheckAll
			// 
			this.buttonUncheckAll.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonUncheckAll.Location = new System.Drawing.Point(84, 178);
			this.buttonUncheckAll.Name = "buttonUncheckAll";
			this.buttonUncheckAll.Size = new System.Drawing.Size(75, 23);
			this.buttonUncheckAll.TabIndex = 2;
			this.buttonUncheckAll.Text = "Uncheck All";
			this.buttonUncheckAll.UseVisualStyleBackColor = true;
			this.buttonUncheckAll.Click += new System.EventHandler(this.buttonUncheckAll_Click);
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new System.Drawing.Point(3, 3);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(351, 169);
			this.checkedListBox1.Sorted = true;
			this.checkedListBox1.TabIndex = 1;
			// 
			// DebugOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "DebugOptionsControl";
			this.Size = new System.Drawing.Size(357, 209);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Data
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonCheckAll;
		private System.Windows.Forms.Button buttonUncheckAll;

		/// <summary>
		/// This object must be assigned through the Options setter before the getter or the buttons
		/// run; otherwise those paths dereference null.
		/// </summary>
		private DebugOptions options;
		#endregion
		#region Constructors
		public DebugOptionsControl()
		{
			InitializeComponent();
		}
		#endregion
		#region Properties
		/// <summary>
		/// The getter changes and returns the same DebugOptions instance that was assigned, not a
		/// copy.
		/// </summary>
		public DebugOptions Options
		{
			get
			{
				// Clearing every listed flag first means any box the user unchecked ends up false.
				// The second loop then sets only the checked names to true.
				foreach (string s in checkedListBox1.Items)
				{
					// All unchecked.
					options.set_Flag(s, false);
				}
				foreach (string s in checkedListBox1.CheckedItems)
				{
					// Flip only the checked flags.
					options.set_Flag(s, true);
				}
				return options;
			}
			set
			{
				// Storing the object and rebuilding the list makes the checks match the current
				// flag values.
				options = value;
				refreshList(false,false);
			}
		}
		/// <summary>
		/// Exposes the inner panel so a host can place or re-parent the list and buttons.
		/// </summary>
		public  Panel Panel
		{
			get
			{
				return panel1;
			}
		}

		#endregion
		#region Event Handlers
		/// <summary>
		/// Refresh the list of items according to the options for display.
		/// </summary>
		/// <param name="checkAll">Check all items</param>
		/// <param name="checkit">check them</param>
		private void refreshList(bool checkAll, bool checkit)
		{
			// The list is rebuilt from scratch each time, so any checks not yet written back
			// through the Options getter are lost. The box is sorted, so items appear
			// alphabetically, whatever order FlagList has.
			this.checkedListBox1.Items.Clear();

			foreach (DebugOptions.Flag flag in options.FlagList)
			{
				// When checkAll is true, every item takes the checkit state. Otherwise each item
				// mirrors its flag's current Value.
				if (checkAll)
				{
					this.checkedListBox1.Items.Add(flag.Name, checkit);
				}
				else if (flag.Value)
				{
					this.checkedListBox1.Items.Add(flag.Name, true);
				}
				else
				{
					this.checkedListBox1.Items.Add(flag.Name, false);
				}
			}
		}
		/// <summary>
		/// Only the display changes here; the flags stay as they are until Options is read.
		/// </summary>
		private void buttonCheckAll_Click(object sender, EventArgs e)
		{
			refreshList(true, true);
		}

		/// <summary>
		/// As with Check All, this unchecks the boxes only. The stored flags keep their values
		/// until the getter writes the list back.
		/// </summary>
		private void buttonUncheckAll_Click(object sender, EventArgs e)
		{
			refreshList(true, false);
		}
		#endregion
	}
}

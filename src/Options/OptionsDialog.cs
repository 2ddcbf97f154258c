/*
 * Keeps named on/off debug flags in a serialisable list, and provides a modal Options form that
 * shows caller-supplied panels as tabs above OK and Cancel buttons. Flags are found by a
 * case-insensitive linear scan over flagList. set_Flag updates the first match or appends a new
 * flag. add_Flag appends a false flag only when the name is absent. get_Flag reports false for
 * unknown names. The form holds no option state itself; callers add tabs through AddPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Options
{
	[Serializable]
	public class DebugOptions : ICloneable 
	{
		/// <summary>
		/// A name and value pair stored in flagList. The parameterless constructor gives "unnamed"
		/// and false.
		/// </summary>
		[Serializable]
		public class Flag 
		{
			private string m_sName;
			private bool   m_bValue;

			public string Name
			{
				get
				{
					return (m_sName);
				} // get Name
				set
				{
					m_sName = value;
				} // set Name
			} // Name{}

			public bool Value
			{
				get
				{
					return (m_bValue);
				} // get Value
				set
				{
					m_bValue = value;
				} // set Value
			} // Value{}

			public Flag()
			{
				m_sName  = "unnamed";
				m_bValue = false;
			} // Flag{}

			public Flag(string sName, bool bValue)
			{
				m_sName  = sName;
				m_bValue = bValue;
			} // Flag()

		} // class Flag{}

		/// <summary>
		/// Held outside flagList, so get_Flag and set_Flag never see it. It starts as true.
		/// </summary>
		public Flag showDebugPanel;
		
		[System.Xml.Serialization.XmlElement("Flag")]
		private ArrayList flagList;
		
		/// <summary>
		/// Kept out of XML output; only the members not marked XmlIgnore take part.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public Dictionary<string, bool> debugFlags;
		
		public ArrayList FlagList
		{
			get
			{
				return (flagList);
			} // get FlagList()
			set
			{
				flagList = value;
			} // set FlagList()
		} // FlagList()
		
		public DebugOptions()
		{
			flagList    = new ArrayList();
			debugFlags  = new Dictionary<string, bool>();
			showDebugPanel = new DebugOptions.Flag("showDebugPanel", true);
		} // DebugOptions()

		/// <summary>
		/// MemberwiseClone is shallow: the clone shares flagList, debugFlags and showDebugPanel
		/// with the original. A flag changed through either object shows in both.
		/// </summary>
		public object Clone()
		{
            DebugOptions clone = (DebugOptions)MemberwiseClone();
			clone.FlagList = FlagList;
			return (clone);
		} // Clone()

		public void set_Flag(string sName, bool bValue)
		{
			IEnumerator iterator = flagList.GetEnumerator();
			bool bFound = false;
			DebugOptions.Flag flag = null;
			// Stops at the first case-insensitive match and leaves flag pointing at it, so later
			// duplicates are never changed.
			while (!bFound && iterator.MoveNext())
			{
				flag = (DebugOptions.Flag)iterator.Current;
				if (string.Compare(flag.Name, sName, true) == 0)
				{
					bFound = true;
				}
			}
			if (bFound)
			{
				flag.Value = bValue;
			}
			else
			{
				flagList.Add(new DebugOptions.Flag(sName, bValue));
			}
		} // set_Flag()

		public bool get_Flag(string sName)
		{
			IEnumerator iterator = flagList.GetEnumerator();
			bool bFound = false;
			DebugOptions.Flag flag = null;
			while (!bFound && iterator.MoveNext())
			{
				flag = (DebugOptions.Flag)iterator.Current;
				if (string.Compare(flag.Name, sName, true) == 0)
				{
					bFound = true;
				}
			}
			// The short-circuit keeps a null flag from being read when the list is empty. Example:
			// with {"Trace", true} stored, get_Flag("trace") is true and get_Flag("Other") is
			// false.
			return (bFound && flag.Value);
		} // get_Flag()

		public void add_Flag(string sName)
		{
			IEnumerator iterator = flagList.GetEnumerator();
			bool bFound = false;
			while (!bFound && iterator.MoveNext())
			{
				DebugOptions.Flag flag = (DebugOptions.Flag)iterator.Current;
				if (string.Compare(flag.Name, sName, true) == 0)
				{
					bFound = true;
				}
			}
			// Existing flags keep their value, and a new name starts as false.
			if (!bFound)
			{
				flagList.Add(new DebugOptions.Flag(sName, false));
			}
		} // add_Flag()

	} // class DebugOptions{}


	/// <summary>
	/// Enter and Esc map to OK and Cancel through AcceptButton and CancelButton, and ShowDialog
	/// returns the matching DialogResult. The window has no control box and opens centred on its
	/// owner.
	/// </summary>
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;

        public OptionsDialog()
		{
			// Required by Windows Form Designer
			InitializeComponent();
		} // OptionsDialog()

        /// <summary>
        /// Add a tab to tab control
        /// </summary>
        /// <param name="sText">string appearing in tab</param>
        /// <param name="panel">the associated tabbed panel contains
        /// the controls for this tab</param>
        public bool AddPanel(string sText, Panel panel)
        {
            // Each call appends one new tab whose page hosts the given panel. The result is always
            // true.
            TabPage tabPage = new TabPage();
            tabPage.Text = sText;
            tabPage.Controls.Add(panel);
            tabControl1.Controls.Add(tabPage);
            return (true);
        } // AddPanel()

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(303, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(222, 3);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 264);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(381, 29);
			this.panel1.TabIndex = 3;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(381, 264);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(375, 258);
			this.tabControl1.TabIndex = 0;
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(381, 293);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.panel1);
			this.Name = "OptionsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}

} // namespace Options

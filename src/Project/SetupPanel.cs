/*
 * Lets the user view and edit the deinterleave settings of a Setup: a folder name for each output,
 * the starting image numbers, and three output check boxes. The Setup setter copies a Setup into
 * the controls. The getter copies the controls back into that same object, so the setter must run
 * before the getter. Double-clicking either list calls Edit, which places one shared text box over
 * the selected row. Enter or loss of focus then writes the filtered text back. m_listBox and
 * m_iIndex carry which list and row are being edited from Edit to EndEdit and ConfirmEdit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Project
{
	/// <summary>
	/// SetupPanel  User Controld providing all of the project environment object
	/// elemements that the user can modify.
	/// </summary>
	public class SetupPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ListBox listBoxInterleaveFolders;
        private System.Windows.Forms.GroupBox groupBoxInterleavedInput;
        private System.Windows.Forms.Label labelDeinterleaveFolders;
        private System.Windows.Forms.ListBox listBoxStartingNumbers;
        private System.Windows.Forms.CheckBox checkBoxResetStartingNumbers;
        private System.Windows.Forms.Label labelStartingNumbers;
        private System.Windows.Forms.CheckBox checkBoxOverwriteExistingOutputFiles;
        private System.Windows.Forms.CheckBox checkBoxCreateOutputRootNodeSubfolder;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private Setup m_setup;
        /// <summary>
        /// A single hidden editor reused for every in-place edit in both lists.
        /// </summary>
        private CustomizedTextBox textBox;
        private ListBox m_listBox;
        /// <summary>
        /// Row index of the item under edit. AdjustFilenameText also uses it to build the fallback
        /// name.
        /// </summary>
        private int m_iIndex;
        /// <summary>
        /// Pixel inset of the editor from the row's top-left corner. Edit also takes this amount
        /// off the editor's height.
        /// </summary>
        private static int ms_iDelta = 5;

        /// <summary>
        /// A text box whose Return key-down (0x100 is the Windows WM_KEYDOWN message) is replaced
        /// by a Tab keystroke. Focus then leaves the box and LostFocus runs EndEdit to commit.
        /// </summary>
        public class CustomizedTextBox : TextBox
        {
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (msg.Msg == 0x100 && keyData == Keys.Return)
                {
                    SendKeys.Send("\t");
                    return (true);
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }

        } // class CustomizedTextBox

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        #region Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel = new System.Windows.Forms.Panel();
            this.listBoxInterleaveFolders = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxInterleavedInput = new System.Windows.Forms.GroupBox();
            this.labelDeinterleaveFolders = new System.Windows.Forms.Label();
            this.listBoxStartingNumbers = new System.Windows.Forms.ListBox();
            this.labelStartingNumbers = new System.Windows.Forms.Label();
            this.checkBoxResetStartingNumbers = new System.Windows.Forms.CheckBox();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwriteExistingOutputFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateOutputRootNodeSubfolder = new System.Windows.Forms.CheckBox();
            this.panel.SuspendLayout();
            this.groupBoxInterleavedInput.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.groupBoxOutput);
            this.panel.Controls.Add(this.groupBoxInterleavedInput);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel1";
            this.panel.Size = new System.Drawing.Size(470, 353);
            this.panel.TabIndex = 0;
            // 
            // listBoxInterleaveFolders
            // 
            this.listBoxInterleaveFolders.FormattingEnabled = true;
            this.listBoxInterleaveFolders.Location = new System.Drawing.Point(6, 37);
            this.listBoxInterleaveFolders.Name = "listBoxInterleaveFolders";
            this.listBoxInterleaveFolders.Size = new System.Drawing.Size(160, 186);
            this.listBoxInterleaveFolders.TabIndex = 0;
            this.listBoxInterleaveFolders.SelectedIndexChanged += new System.EventHandler(this.listBoxInterleaveFolders_SelectedIndexChanged);
            this.listBoxInterleaveFolders.DoubleClick += new System.EventHandler(this.listBoxInterleaveFolders_DoubleClick);
            // 
            // groupBoxInterleavedInput
            // 
            this.groupBoxInterleavedInput.Controls.Add(this.checkBoxResetStartingNumbers);
            this.groupBoxInterleavedInput.Controls.Add(this.labelStartingNumbers);
            this.groupBoxInterleavedInput.Controls.Add(this.listBoxStartingNumbers);
            this.groupBoxInterleavedInput.Controls.Add(this.labelDeinterleaveFolders);
            this.groupBoxInterleavedInput.Controls.Add(this.listBoxInterleaveFolders);
            this.groupBoxInterleavedInput.Location = new System.Drawing.Point(3, 80);
            this.groupBoxInterleavedInput.Name = "groupBox1";
            this.groupBoxInterleavedInput.Size = new System.Drawing.Size(459, 261);
            this.groupBoxInterleavedInput.TabIndex = 1;
            this.groupBoxInterleavedInput.TabStop = false;
            this.groupBoxInterleavedInput.Text = "Deinterleave output";
            // 
            // labelDeinterleaveFolders
            // 
            this.labelDeinterleaveFolders.AutoSize = true;
            this.labelDeinterleaveFolders.Location = new System.Drawing.Point(7, 20);
            this.labelDeinterleaveFolders.Name = "label1";
            this.labelDeinterleaveFolders.Size = new System.Drawing.Size(70, 13);
            this.labelDeinterleaveFolders.TabIndex = 1;
            this.labelDeinterleaveFolders.Text = "Folder names";
            // 
            // listBoxStartingNumbers
            // 
            this.listBoxStartingNumbers.FormattingEnabled = true;
            this.listBoxStartingNumbers.Location = new System.Drawing.Point(195, 37);
            this.listBoxStartingNumbers.Name = "listBoxStartingNumbers";
            this.listBoxStartingNumbers.Size = new System.Drawing.Size(86, 186);
            this.listBoxStartingNumbers.TabIndex = 2;
            this.listBoxStartingNumbers.SelectedIndexChanged += new System.EventHandler(this.listBoxInterleaveFolders_SelectedIndexChanged);
            this.listBoxStartingNumbers.DoubleClick += new System.EventHandler(this.listBoxInterleaveFolders_DoubleClick);
            // 
            // labelStartingNumbers
            // 
            this.labelStartingNumbers.AutoSize = true;
            this.labelStartingNumbers.Location = new System.Drawing.Point(195, 20);
            this.labelStartingNumbers.Name = "label2";
            this.labelStartingNumbers.Size = new System.Drawing.Size(86, 13);
            this.labelStartingNumbers.TabIndex = 3;
            this.labelStartingNumbers.Text = "Starting numbers";
            // 
            // checkBoxResetStartingNumbers
            // 
            this.checkBoxResetStartingNumbers.AutoSize = true;
            this.checkBoxResetStartingNumbers.Location = new System.Drawing.Point(287, 19);
            this.checkBoxResetStartingNumbers.Name = "checkBoxResetStartingNumbers";
            this.checkBoxResetStartingNumbers.Size = new System.Drawing.Size(106, 17);
            this.checkBoxResetStartingNumbers.TabIndex = 4;
            this.checkBoxResetStartingNumbers.Text = "Always reset to 1";
            this.checkBoxResetStartingNumbers.UseVisualStyleBackColor = true;
            this.checkBoxResetStartingNumbers.CheckedChanged += new System.EventHandler(this.checkBoxResetStartingNumbers_CheckedChanged);
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.checkBoxOverwriteExistingOutputFiles);
            this.groupBoxOutput.Controls.Add(this.checkBoxCreateOutputRootNodeSubfolder);
            this.groupBoxOutput.Location = new System.Drawing.Point(3, 3);
            this.groupBoxOutput.Name = "groupBox2";
            this.groupBoxOutput.Size = new System.Drawing.Size(459, 71);
            this.groupBoxOutput.TabIndex = 2;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Ouput";
            // 
            // checkBoxOverwriteExistingOutputFiles
            // 
            this.checkBoxOverwriteExistingOutputFiles.AutoSize = true;
            this.checkBoxOverwriteExistingOutputFiles.Location = new System.Drawing.Point(10, 42);
            this.checkBoxOverwriteExistingOutputFiles.Name = "checkBoxOverwriteExistingOutputFiles";
            this.checkBoxOverwriteExistingOutputFiles.Size = new System.Drawing.Size(163, 17);
            this.checkBoxOverwriteExistingOutputFiles.TabIndex = 5;
            this.checkBoxOverwriteExistingOutputFiles.Text = "Overwrite existing output files";
            this.checkBoxOverwriteExistingOutputFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxCreateOutputRootNodeSubfolder
            // 
            this.checkBoxCreateOutputRootNodeSubfolder.AutoSize = true;
            this.checkBoxCreateOutputRootNodeSubfolder.Location = new System.Drawing.Point(10, 19);
            this.checkBoxCreateOutputRootNodeSubfolder.Name = "checkBoxCreateOutputRootNodeSubfolder";
            this.checkBoxCreateOutputRootNodeSubfolder.Size = new System.Drawing.Size(157, 17);
            this.checkBoxCreateOutputRootNodeSubfolder.TabIndex = 6;
            this.checkBoxCreateOutputRootNodeSubfolder.Text = "Create output root subfolder";
            this.checkBoxCreateOutputRootNodeSubfolder.UseVisualStyleBackColor = true;
            // 
            // SetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "SetupPanel";
            this.Size = new System.Drawing.Size(470, 353);
            this.panel.ResumeLayout(false);
            this.groupBoxInterleavedInput.ResumeLayout(false);
            this.groupBoxInterleavedInput.PerformLayout();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        public Setup Setup
        {
            get
            {
                // Cleared and refilled in list order, so the Setup ends up with exactly the names
                // shown.
                m_setup.DeinterleaveFolderNames.Clear();
                foreach (string sItem in listBoxInterleaveFolders.Items)
                {
                    m_setup.DeinterleaveFolderNames.Add(sItem);
                }
                int i = 0;
                // Each row is parsed with Int32.Parse and written by position into the existing
                // array. The array must have at least as many slots as the list has rows (32 for a
                // default Setup), and every row must hold a valid integer.
                foreach (string sValue in listBoxStartingNumbers.Items)
                {
                    m_setup.DeinterleaveStartingImageNumbers[i++] = Int32.Parse(sValue);
                }
                m_setup.ResetStartingNumbers = checkBoxResetStartingNumbers.Checked;
                m_setup.CreateOutputRootNodeSubfolder = checkBoxCreateOutputRootNodeSubfolder.Checked;
                m_setup.OverwriteExistingOutputFiles = checkBoxOverwriteExistingOutputFiles.Checked;
                // Returns the object handed to the setter, now updated, not a copy.
                return (m_setup);
            } // get Setup()
            set
            {
                // Keeps the caller's reference, so later getter calls write into that same
                // instance.
                m_setup = value;

                listBoxInterleaveFolders.Items.Clear();
                foreach (string sItem in m_setup.DeinterleaveFolderNames)
                {
                    listBoxInterleaveFolders.Items.Add(sItem);
                }
                listBoxStartingNumbers.Items.Clear();
                foreach (int iValue in m_setup.DeinterleaveStartingImageNumbers)
                {
                    // Every array slot becomes a row, so a default Setup shows 32 starting
                    // numbers.
                    listBoxStartingNumbers.Items.Add(iValue.ToString());
                }
                checkBoxResetStartingNumbers.Checked = m_setup.ResetStartingNumbers;
                checkBoxCreateOutputRootNodeSubfolder.Checked = m_setup.CreateOutputRootNodeSubfolder;
                checkBoxOverwriteExistingOutputFiles.Checked = m_setup.OverwriteExistingOutputFiles;
            } // set Setup()
        } // Setup{}

        /// <summary>
        /// Exposes the docked inner panel so a host can place the setup controls in another
        /// container.
        /// </summary>
        public Panel Panel
        {
            get
            {
                return (panel);
            } // get Panel
        } // Panel{}

        public SetupPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Created hidden, with zero size, and parked inside the folder list. Edit moves and
            // resizes it over a row when an edit starts.
            textBox = new CustomizedTextBox();
            textBox.Location = new Point(0, 0);
            textBox.Size = new Size(0, 0);
            textBox.Hide();
            listBoxInterleaveFolders.Controls.AddRange(new Control[] { textBox });

            textBox.Text = "";
            textBox.BackColor = Color.Beige;
            textBox.Font = new Font("Varanda", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            textBox.ForeColor = Color.Blue;
            textBox.BorderStyle = BorderStyle.FixedSingle;
            // Enter typed in the box commits through ConfirmEdit, and losing focus commits through
            // EndEdit.
            textBox.KeyPress += new KeyPressEventHandler(ConfirmEdit);
            textBox.LostFocus += new EventHandler(EndEdit);
        } // SetupPanel()

        ///////////////////
        // List selections

        private void listBoxInterleaveFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listBoxInterleaveFolders_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Edit(sender);
            }
        }

        private void listBoxInterleaveFolders_DoubleClick(object sender, EventArgs e)
        {
            Edit(sender);
        }

        private void listBoxInterleavedFolders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)
            {
                Edit(sender);
            }
        }

        private void Edit(object sender)
        {
            // Without a selected row nothing is edited, because SelectedIndex is used directly for
            // the item rectangle and text. Example with ms_iDelta 5: a row at (0, 13) sized 160 by
            // 13 gives an editor at (5, 18) sized 150 by 8.
            if (((ListBox)sender).SelectedIndex < 0)
            {
                return;
            }
            m_listBox = (ListBox)sender;
            m_iIndex = m_listBox.SelectedIndex;
            Rectangle rectangle = m_listBox.GetItemRectangle(m_iIndex);
            string sTmp = (string)m_listBox.Items[m_iIndex];

            textBox.Location = new Point(rectangle.X + ms_iDelta, rectangle.Y + ms_iDelta);
            textBox.Size = new Size(rectangle.Width - 10, rectangle.Height - ms_iDelta);
            textBox.Show();
            // Adding the editor to the sender's Controls moves it under that list, so it shows
            // over the clicked row in either list.
            m_listBox.Controls.AddRange(new Control[] { textBox });

            textBox.Text = sTmp;
            // Focus plus SelectAll lets typing replace the whole old value.
            textBox.Focus();
            textBox.SelectAll();
        } // Edit()


        private void EndEdit(object sender, EventArgs e)
        {
            // Commits whatever the box holds when focus leaves, whether or not Enter was pressed.
            m_listBox.Items[m_iIndex] = AdjustFilenameText(textBox.Text, m_iIndex);
            textBox.Hide();
            return;
        } // EndEdit()

        private void ConfirmEdit(object sender, KeyPressEventArgs e)
        {
            // Only a carriage return commits. Handled keeps that character out of the text box.
            if (e.KeyChar == '\r')
            {
                m_listBox.Items[m_iIndex] = AdjustFilenameText(textBox.Text, m_iIndex);
                textBox.Hide();
                e.Handled = true;
            }
        } // ConfirmEdit()

        /// <summary>
        /// Filters the editor's current text by removing every character that
        /// Path.GetInvalidFileNameChars reports. If nothing is left, it builds a name from
        /// m_iIndex. Example: "a/b" becomes "ab", while "???" on row 2 becomes "Interleave03". Both
        /// lists share this path, so starting-number edits are filtered the same way.
        /// </summary>
        private string AdjustFilenameText(string sText, int iIndex)
        {
            string sName = textBox.Text;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                sName = sName.Replace(c.ToString(), "");
            }
            if (sName.Length <= 0)
            {
                sName = String.Format(@"Interleave{0:d2}", m_iIndex + 1);
            }
            return (sName);
        } // AdjustFilenameText()

        private void checkBoxResetStartingNumbers_CheckedChanged(object sender, EventArgs e)
        { // enable/disable listBoxStartingNumbers contents editing
            // While every output restarts at 1, the listed numbers cannot be edited. Their values
            // still flow into the Setup getter.
            this.listBoxStartingNumbers.Enabled = !this.checkBoxResetStartingNumbers.Checked;
        } // checkBoxResetStartingNumbers_CheckedChanged()

    } // class SetupPanel
} // namespace Project

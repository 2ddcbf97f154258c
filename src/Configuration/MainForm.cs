/*
 * Lets the user pick a source folder and a file type, scans that folder tree into CameraFile
 * nodes, and shows them in a check-box tree. RefreshFileTree and LoadFolderNodes fill theFileList
 * and the tree, and attach interleave data from each folder's ImageLog.xml. Checking nodes starts
 * a short countdown that TimerTick runs down. When it ends, the checked files are renumbered,
 * imageLog is rebuilt, and a worker generates thumbnails and fills checkedIndexes, which the track
 * bar and timer play back. The Resequence button starts a second worker that copies the checked
 * files to numbered names, optionally split into one folder per interleave group, and writes an
 * ImageLog.xml per output folder. Most working state is held in static fields that the UI thread
 * and both workers read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaNo;
using System.Reflection;
using Project;
using Options;
using CameraInterop;
using System.Text;

namespace Configuration
{
	/// <summary>
	/// Main window; both the UI controls and the shared scan, check and playback state live here,
	/// and the project in theProject is required by nearly every handler.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Holds fTimer so that Dispose releases it with the form.
		/// </summary>
		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem projectSettingsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem recentProjectsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private Panel panel1;
		private Panel panelMain;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		private Button buttonBrowseInputFolder;
		private TextBox textBoxInputFolder;
		private Label label2;
		private FolderBrowserDialog folderBrowserDialog1;
		private CheckBox checkBoxIncludeSubFolders;
		/// <summary>
		/// Tree whose node Tags hold CameraFile objects; AfterCheck arms the delayed refresh in
		/// TimerTick and AfterSelect drives the preview.
		/// </summary>
		private TriStateTreeView triStateTreeViewInput;
		private ComboBox comboBoxFileType;
		private Label labelSelected;
		private Panel panelImage;
		private Panel panelImageBackground;
		/// <summary>
		/// Drives playback, the delayed check refresh and the trial reminder; the constructor and
		/// EditOptions set its interval to 1000 / PreviewFrameRate milliseconds.
		/// </summary>
		private Timer fTimer;
		/// <summary>
		/// Its value, divided by its Maximum, is the 0..1 position that DisplayChangedImageFrame
		/// maps onto checkedIndexes.
		/// </summary>
		private TrackBar trackBarPreview;
		private StatusStrip statusStripMain;
		private GroupBox groupBoxPreview;
		private GroupBox groupBoxInput;
		private ToolStripStatusLabel statusStripLabelSelectedFrame;
		private Label labelChecked;
		private ToolStripProgressBar statusStripProgressBarMain;
		private Label labelContents;
		private GroupBox groupBoxSelection;
		private Button buttonDelete;
		private NumericUpDown numericUpDownPreviewInterleaveIndex;
		private CheckBox checkBoxDeinterleavePreview;
		private Label labelPreviewSettings;
		private Label labelPreviewName;
		private NumericUpDown numericUpDownFolderInterleaveIndexMax;
		private GroupBox groupBoxOutput;
		private Button buttonDoit;
		private Button buttonBrowseOutputFolder;
		private TextBox textBoxOutputFolder;
		private Label label1;
		private Button buttonResetInterleave;
		private Label label3;
		private NumericUpDown numericUpDownCheckInterval;
		private Label label4;
		private Button buttonCheck;
		private Button buttonSet;
		private Label label5;
		private Button buttonUncheck;
		private CheckBox checkBoxPlay;
		private CheckBox checkBoxDeinterleave;
		private ToolStripMenuItem productLicenseToolStripMenuItem;
		private ToolStripMenuItem trialLicenseToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem visitWebsiteToolStripMenuItem;
		private ToolStripMenuItem contactSupportToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator6;
		private CheckBox checkBoxGraph;
		private CheckBox checkBoxSortByDateTime;

		/// <summary>
		/// Current project; the constructor always ends with one opened or newly created, because
		/// handlers dereference it without null checks.
		/// </summary>
		private Project.Proj theProject;
		/// <summary>
		/// Preview surface created in the constructor and painted by PaintImageDisplayArea; the
		/// resequence worker also invalidates it.
		/// </summary>
		private static HistogramPanel imageDisplayArea;
		/// <summary>
		/// Passed to GenerateThumbnail for every thumbnail and terminated in SaveWindowState.
		/// </summary>
		private static CameraController cameraController;
		private LicenseInfo licenseTrial;
		private LicenseInfo licenseProduct;
		/// <summary>
		/// Set only through UpdateLicenseStatus, from whether either license enables the pro
		/// version.
		/// </summary>
		private bool proVersionEnabled;
		/// <summary>
		/// When set, the next TimerTick opens the reminder window once; trialReminderShown keeps it
		/// from opening again.
		/// </summary>
		private bool trialReminderPending;

		/// <summary>
		/// Assembly name, used in the window title and as the caption of message boxes.
		/// </summary>
		static private string thisApplicationName = "";
		/// <summary>
		/// Handed to Options.Opts before options are loaded.
		/// </summary>
		static private string xmlNameSpace = "http://www.imaging-vendor.example";
		static Options.Opts opts = null;
		/// <summary>
		/// DoProjectInfo writes only when this is not null.
		/// </summary>
		static DebugLogControl debugOut = null;
		/// <summary>
		/// Last folder used by the load and save-as dialogs, which open there next time.
		/// </summary>
		static string folderName = null;
		/// <summary>
		/// Set when closing is asked for while the thumbnail worker runs; that worker's completion
		/// handler then saves the window state and closes the form.
		/// </summary>
		static private bool requestTerminating = false;
		/// <summary>
		/// True while UpdateDisplay writes control values, so handlers that check it ignore the
		/// change events that this writing raises.
		/// </summary>
		static private bool updatingControls = false;
		/// <summary>
		/// Tree node last selected; the Selection group, Delete, Set, Reset, Check and Uncheck act
		/// on it.
		/// </summary>
		static private CameraFile selectedNode = null;
		/// <summary>
		/// Image shown in the preview; set from the tree selection, from track-bar movement and by
		/// the resequence worker while it copies.
		/// </summary>
		static private CameraFile previewNode = null;
		/// <summary>
		/// Folder node of the source folder; its file and folder counts feed the Contents label.
		/// </summary>
		static private CameraFile rootNode = null;
		/// <summary>
		/// Flat list of every CameraFile from the last scan, folders before files within each
		/// folder and depth first; interleave cycling and every-n-th checking follow this order.
		/// </summary>
		static private ArrayList theFileList = new ArrayList();
		/// <summary>
		/// Checked tree nodes, folders and files, gathered by TimerTick; both workers and
		/// SaveProject read it.
		/// </summary>
		static private ArrayList nodesChecked = new ArrayList();
		/// <summary>
		/// ImageInfo of each checked file in check order, drawn by the graph view of the preview.
		/// </summary>
		static private ImageLog imageLog = new ImageLog();
		/// <summary>
		/// theFileList positions of checked files whose thumbnails are ready; the thumbnail worker
		/// replaces it on each run, and playback runs only while it has entries.
		/// </summary>
		static private ArrayList checkedIndexes = new ArrayList();
		/// <summary>
		/// While true, every timer tick moves the track bar on.
		/// </summary>
		static private bool playImages = true;
		/// <summary>
		/// Counts of checked files and folders, recounted by TimerTick after each check change.
		/// </summary>
		public static int checkedFileCount = 0;
		static private int checkedFolderCount = 0;
		/// <summary>
		/// Progress of a tree scan: files seen so far over all files in the tree; the total is kept
		/// at least 1 so the percentage never divides by zero.
		/// </summary>
		static private int numberFilesClassified = 0;
		static private int numberFilesToClassify = 1;
		/// <summary>
		/// Message of the exception that ended a resequence run, shown by the completion handler.
		/// </summary>
		static private string resequenceError = "";
		/// <summary>
		/// Milliseconds left before checked nodes are gathered; HandleAfterCheck resets it on every
		/// check change, so a burst of changes leads to one refresh once the changes stop.
		/// </summary>
		static private int delayDoEvents = 0;
		static private bool trialReminderShown = false;
		/// <summary>
		/// Modal dialog shown while a resequence runs; both worker completion handlers close it if
		/// it is open.
		/// </summary>
		static ResequenceDialog dlg = null;

		private BackgroundWorker backgroundWorkerGetFiles = new BackgroundWorker();
		private BackgroundWorker backgroundWorkerResequence = new BackgroundWorker();

		/// <summary>
		/// Disposes the designer container, which holds fTimer, and then the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds and lays out the controls and wires their events; the form's Location is also
		/// bound to the FormLocation setting, though the constructor later sets size, location and
		/// state from other stored settings.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.productLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trialLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.visitWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contactSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelMain = new System.Windows.Forms.Panel();
			this.groupBoxOutput = new System.Windows.Forms.GroupBox();
			this.checkBoxDeinterleave = new System.Windows.Forms.CheckBox();
			this.buttonDoit = new System.Windows.Forms.Button();
			this.buttonBrowseOutputFolder = new System.Windows.Forms.Button();
			this.textBoxOutputFolder = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.checkBoxGraph = new System.Windows.Forms.CheckBox();
			this.checkBoxPlay = new System.Windows.Forms.CheckBox();
			this.numericUpDownPreviewInterleaveIndex = new System.Windows.Forms.NumericUpDown();
			this.checkBoxDeinterleavePreview = new System.Windows.Forms.CheckBox();
			this.trackBarPreview = new System.Windows.Forms.TrackBar();
			this.panelImageBackground = new System.Windows.Forms.Panel();
			this.labelPreviewSettings = new System.Windows.Forms.Label();
			this.labelPreviewName = new System.Windows.Forms.Label();
			this.panelImage = new System.Windows.Forms.Panel();
			this.groupBoxInput = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxSelection = new System.Windows.Forms.GroupBox();
			this.buttonUncheck = new System.Windows.Forms.Button();
			this.buttonSet = new System.Windows.Forms.Button();
			this.numericUpDownCheckInterval = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.buttonResetInterleave = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownFolderInterleaveIndexMax = new System.Windows.Forms.NumericUpDown();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.labelSelected = new System.Windows.Forms.Label();
			this.labelContents = new System.Windows.Forms.Label();
			this.labelChecked = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxInputFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowseInputFolder = new System.Windows.Forms.Button();
			this.comboBoxFileType = new System.Windows.Forms.ComboBox();
			this.triStateTreeViewInput = new TriStateTreeView();
			this.checkBoxIncludeSubFolders = new System.Windows.Forms.CheckBox();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.statusStripProgressBarMain = new System.Windows.Forms.ToolStripProgressBar();
			this.statusStripLabelSelectedFrame = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.fTimer = new System.Windows.Forms.Timer(this.components);
			this.checkBoxSortByDateTime = new System.Windows.Forms.CheckBox();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.groupBoxOutput.SuspendLayout();
			this.groupBoxPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewInterleaveIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPreview)).BeginInit();
			this.panelImageBackground.SuspendLayout();
			this.groupBoxInput.SuspendLayout();
			this.groupBoxSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCheckInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFolderInterleaveIndexMax)).BeginInit();
			this.statusStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(884, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.projectSettingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.recentProjectsToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.fileToolStripMenuItem.Text = "&Project";
			this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.MenuProjectOpening);
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.newToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.newToolStripMenuItem.Text = "&New";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.openToolStripMenuItem.Text = "&Load";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.closeToolStripMenuItem.Text = "Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.saveAsToolStripMenuItem.Text = "Save &As";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
			// 
			// projectSettingsToolStripMenuItem
			// 
			this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
			this.projectSettingsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.projectSettingsToolStripMenuItem.Text = "Project Settings...";
			this.projectSettingsToolStripMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
			// 
			// recentProjectsToolStripMenuItem
			// 
			this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
			this.recentProjectsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.recentProjectsToolStripMenuItem.Text = "Recent Projects...";
			this.recentProjectsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.recentProjectItemMenuClicked);
			this.recentProjectsToolStripMenuItem.Click += new System.EventHandler(this.recentProjectMenuClicked);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(162, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.optionsToolStripMenuItem.Text = "Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.productLicenseToolStripMenuItem,
            this.trialLicenseToolStripMenuItem,
            this.toolStripSeparator5,
            this.visitWebsiteToolStripMenuItem,
            this.contactSupportToolStripMenuItem,
            this.toolStripSeparator6,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// productLicenseToolStripMenuItem
			// 
			this.productLicenseToolStripMenuItem.Name = "productLicenseToolStripMenuItem";
			this.productLicenseToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.productLicenseToolStripMenuItem.Text = "Product License";
			this.productLicenseToolStripMenuItem.Click += new System.EventHandler(this.productLicenseToolStripMenuItem_Click);
			// 
			// trialLicenseToolStripMenuItem
			// 
			this.trialLicenseToolStripMenuItem.Name = "trialLicenseToolStripMenuItem";
			this.trialLicenseToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.trialLicenseToolStripMenuItem.Text = "Trial License";
			this.trialLicenseToolStripMenuItem.Click += new System.EventHandler(this.trialLicenseToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(158, 6);
			// 
			// visitWebsiteToolStripMenuItem
			// 
			this.visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
			this.visitWebsiteToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.visitWebsiteToolStripMenuItem.Text = "Visit Website";
			this.visitWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visitWebsiteToolStripMenuItem_Click);
			// 
			// contactSupportToolStripMenuItem
			// 
			this.contactSupportToolStripMenuItem.Name = "contactSupportToolStripMenuItem";
			this.contactSupportToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.contactSupportToolStripMenuItem.Text = "Contact Support";
			this.contactSupportToolStripMenuItem.Click += new System.EventHandler(this.contactSupportToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(158, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutHandler);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.panelMain);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(884, 538);
			this.panel1.TabIndex = 1;
			// 
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.SystemColors.Control;
			this.panelMain.Controls.Add(this.groupBoxOutput);
			this.panelMain.Controls.Add(this.groupBoxPreview);
			this.panelMain.Controls.Add(this.groupBoxInput);
			this.panelMain.Controls.Add(this.statusStripMain);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(882, 536);
			this.panelMain.TabIndex = 0;
			// 
			// groupBoxOutput
			// 
			this.groupBoxOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxOutput.Controls.Add(this.checkBoxDeinterleave);
			this.groupBoxOutput.Controls.Add(this.buttonDoit);
			this.groupBoxOutput.Controls.Add(this.buttonBrowseOutputFolder);
			this.groupBoxOutput.Controls.Add(this.textBoxOutputFolder);
			this.groupBoxOutput.Controls.Add(this.label1);
			this.groupBoxOutput.Location = new System.Drawing.Point(455, 3);
			this.groupBoxOutput.Name = "groupBoxOutput";
			this.groupBoxOutput.Size = new System.Drawing.Size(419, 77);
			this.groupBoxOutput.TabIndex = 15;
			this.groupBoxOutput.TabStop = false;
			this.groupBoxOutput.Text = "Output";
			// 
			// checkBoxDeinterleave
			// 
			this.checkBoxDeinterleave.AutoSize = true;
			this.checkBoxDeinterleave.Location = new System.Drawing.Point(11, 49);
			this.checkBoxDeinterleave.Name = "checkBoxDeinterleave";
			this.checkBoxDeinterleave.Size = new System.Drawing.Size(86, 17);
			this.checkBoxDeinterleave.TabIndex = 17;
			this.checkBoxDeinterleave.Text = "Deinterleave";
			this.checkBoxDeinterleave.UseVisualStyleBackColor = true;
			this.checkBoxDeinterleave.CheckedChanged += new System.EventHandler(this.checkBoxDeinterleave_CheckedChanged);
			// 
			// buttonDoit
			// 
			this.buttonDoit.BackColor = System.Drawing.Color.DarkGreen;
			this.buttonDoit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDoit.ForeColor = System.Drawing.Color.White;
			this.buttonDoit.Location = new System.Drawing.Point(141, 43);
			this.buttonDoit.Name = "buttonDoit";
			this.buttonDoit.Size = new System.Drawing.Size(118, 28);
			this.buttonDoit.TabIndex = 21;
			this.buttonDoit.Text = "Resequence";
			this.buttonDoit.UseVisualStyleBackColor = false;
			this.buttonDoit.Click += new System.EventHandler(this.buttonDoit_Click);
			// 
			// buttonBrowseOutputFolder
			// 
			this.buttonBrowseOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseOutputFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBrowseOutputFolder.Location = new System.Drawing.Point(354, 17);
			this.buttonBrowseOutputFolder.Name = "buttonBrowseOutputFolder";
			this.buttonBrowseOutputFolder.Size = new System.Drawing.Size(59, 23);
			this.buttonBrowseOutputFolder.TabIndex = 17;
			this.buttonBrowseOutputFolder.Text = "Browse";
			this.buttonBrowseOutputFolder.UseVisualStyleBackColor = true;
			this.buttonBrowseOutputFolder.Click += new System.EventHandler(this.buttonBrowseOutputFolder_Click);
			// 
			// textBoxOutputFolder
			// 
			this.textBoxOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxOutputFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxOutputFolder.Location = new System.Drawing.Point(45, 19);
			this.textBoxOutputFolder.Name = "textBoxOutputFolder";
			this.textBoxOutputFolder.ReadOnly = true;
			this.textBoxOutputFolder.Size = new System.Drawing.Size(307, 20);
			this.textBoxOutputFolder.TabIndex = 16;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "Folder";
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxPreview.Controls.Add(this.checkBoxGraph);
			this.groupBoxPreview.Controls.Add(this.checkBoxPlay);
			this.groupBoxPreview.Controls.Add(this.numericUpDownPreviewInterleaveIndex);
			this.groupBoxPreview.Controls.Add(this.checkBoxDeinterleavePreview);
			this.groupBoxPreview.Controls.Add(this.trackBarPreview);
			this.groupBoxPreview.Controls.Add(this.panelImageBackground);
			this.groupBoxPreview.Location = new System.Drawing.Point(455, 86);
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.Size = new System.Drawing.Size(419, 425);
			this.groupBoxPreview.TabIndex = 14;
			this.groupBoxPreview.TabStop = false;
			this.groupBoxPreview.Text = "Preview";
			// 
			// checkBoxGraph
			// 
			this.checkBoxGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxGraph.AutoSize = true;
			this.checkBoxGraph.Location = new System.Drawing.Point(90, 398);
			this.checkBoxGraph.Name = "checkBoxGraph";
			this.checkBoxGraph.Size = new System.Drawing.Size(55, 17);
			this.checkBoxGraph.TabIndex = 9;
			this.checkBoxGraph.Text = "Graph";
			this.checkBoxGraph.UseVisualStyleBackColor = true;
			this.checkBoxGraph.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
			// 
			// checkBoxPlay
			// 
			this.checkBoxPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxPlay.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxPlay.AutoSize = true;
			this.checkBoxPlay.BackColor = System.Drawing.Color.Green;
			this.checkBoxPlay.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.checkBoxPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxPlay.ForeColor = System.Drawing.Color.White;
			this.checkBoxPlay.Location = new System.Drawing.Point(11, 396);
			this.checkBoxPlay.Name = "checkBoxPlay";
			this.checkBoxPlay.Size = new System.Drawing.Size(72, 23);
			this.checkBoxPlay.TabIndex = 8;
			this.checkBoxPlay.Text = "Play/Pause";
			this.checkBoxPlay.UseVisualStyleBackColor = false;
			this.checkBoxPlay.CheckedChanged += new System.EventHandler(this.checkBoxPlay_CheckedChanged);
			// 
			// numericUpDownPreviewInterleaveIndex
			// 
			this.numericUpDownPreviewInterleaveIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericUpDownPreviewInterleaveIndex.Location = new System.Drawing.Point(360, 397);
			this.numericUpDownPreviewInterleaveIndex.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.numericUpDownPreviewInterleaveIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPreviewInterleaveIndex.Name = "numericUpDownPreviewInterleaveIndex";
			this.numericUpDownPreviewInterleaveIndex.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownPreviewInterleaveIndex.TabIndex = 7;
			this.numericUpDownPreviewInterleaveIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownPreviewInterleaveIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPreviewInterleaveIndex.ValueChanged += new System.EventHandler(this.numericUpDownPreviewInterleaveIndex_ValueChanged);
			// 
			// checkBoxDeinterleavePreview
			// 
			this.checkBoxDeinterleavePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxDeinterleavePreview.AutoSize = true;
			this.checkBoxDeinterleavePreview.Location = new System.Drawing.Point(158, 398);
			this.checkBoxDeinterleavePreview.Name = "checkBoxDeinterleavePreview";
			this.checkBoxDeinterleavePreview.Size = new System.Drawing.Size(194, 17);
			this.checkBoxDeinterleavePreview.TabIndex = 6;
			this.checkBoxDeinterleavePreview.Text = "Show only  images with interleave =";
			this.checkBoxDeinterleavePreview.UseVisualStyleBackColor = true;
			this.checkBoxDeinterleavePreview.CheckedChanged += new System.EventHandler(this.checkBoxDeinterleavePreview_CheckedChanged);
			// 
			// trackBarPreview
			// 
			this.trackBarPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarPreview.LargeChange = 1;
			this.trackBarPreview.Location = new System.Drawing.Point(6, 351);
			this.trackBarPreview.Name = "trackBarPreview";
			this.trackBarPreview.Size = new System.Drawing.Size(407, 45);
			this.trackBarPreview.TabIndex = 3;
			this.trackBarPreview.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarPreview.Scroll += new System.EventHandler(this.trackBarPreview_ValueChanged);
			this.trackBarPreview.ValueChanged += new System.EventHandler(this.trackBarPreview_ValueChanged);
			// 
			// panelImageBackground
			// 
			this.panelImageBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelImageBackground.BackColor = System.Drawing.Color.Black;
			this.panelImageBackground.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelImageBackground.Controls.Add(this.labelPreviewSettings);
			this.panelImageBackground.Controls.Add(this.labelPreviewName);
			this.panelImageBackground.Controls.Add(this.panelImage);
			this.panelImageBackground.Location = new System.Drawing.Point(6, 19);
			this.panelImageBackground.Name = "panelImageBackground";
			this.panelImageBackground.Size = new System.Drawing.Size(402, 326);
			this.panelImageBackground.TabIndex = 1;
			this.panelImageBackground.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnLayoutImageBackground);
			// 
			// labelPreviewSettings
			// 
			this.labelPreviewSettings.AutoSize = true;
			this.labelPreviewSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPreviewSettings.ForeColor = System.Drawing.Color.White;
			this.labelPreviewSettings.Location = new System.Drawing.Point(3, 13);
			this.labelPreviewSettings.Name = "labelPreviewSettings";
			this.labelPreviewSettings.Size = new System.Drawing.Size(16, 13);
			this.labelPreviewSettings.TabIndex = 2;
			this.labelPreviewSettings.Text = "...";
			// 
			// labelPreviewName
			// 
			this.labelPreviewName.AutoSize = true;
			this.labelPreviewName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPreviewName.ForeColor = System.Drawing.Color.White;
			this.labelPreviewName.Location = new System.Drawing.Point(3, 0);
			this.labelPreviewName.Name = "labelPreviewName";
			this.labelPreviewName.Size = new System.Drawing.Size(16, 13);
			this.labelPreviewName.TabIndex = 1;
			this.labelPreviewName.Text = "...";
			// 
			// panelImage
			// 
			this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelImage.BackColor = System.Drawing.Color.Black;
			this.panelImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelImage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panelImage.Location = new System.Drawing.Point(3, 29);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(392, 290);
			this.panelImage.TabIndex = 0;
			// 
			// groupBoxInput
			// 
			this.groupBoxInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxInput.Controls.Add(this.checkBoxSortByDateTime);
			this.groupBoxInput.Controls.Add(this.label5);
			this.groupBoxInput.Controls.Add(this.groupBoxSelection);
			this.groupBoxInput.Controls.Add(this.labelContents);
			this.groupBoxInput.Controls.Add(this.labelChecked);
			this.groupBoxInput.Controls.Add(this.label2);
			this.groupBoxInput.Controls.Add(this.textBoxInputFolder);
			this.groupBoxInput.Controls.Add(this.buttonBrowseInputFolder);
			this.groupBoxInput.Controls.Add(this.comboBoxFileType);
			this.groupBoxInput.Controls.Add(this.triStateTreeViewInput);
			this.groupBoxInput.Controls.Add(this.checkBoxIncludeSubFolders);
			this.groupBoxInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxInput.Location = new System.Drawing.Point(4, 3);
			this.groupBoxInput.Name = "groupBoxInput";
			this.groupBoxInput.Size = new System.Drawing.Size(445, 508);
			this.groupBoxInput.TabIndex = 13;
			this.groupBoxInput.TabStop = false;
			this.groupBoxInput.Text = "Input";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(136, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Only files of type";
			// 
			// groupBoxSelection
			// 
			this.groupBoxSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSelection.Controls.Add(this.buttonUncheck);
			this.groupBoxSelection.Controls.Add(this.buttonSet);
			this.groupBoxSelection.Controls.Add(this.numericUpDownCheckInterval);
			this.groupBoxSelection.Controls.Add(this.label4);
			this.groupBoxSelection.Controls.Add(this.buttonCheck);
			this.groupBoxSelection.Controls.Add(this.buttonResetInterleave);
			this.groupBoxSelection.Controls.Add(this.label3);
			this.groupBoxSelection.Controls.Add(this.numericUpDownFolderInterleaveIndexMax);
			this.groupBoxSelection.Controls.Add(this.buttonDelete);
			this.groupBoxSelection.Controls.Add(this.labelSelected);
			this.groupBoxSelection.Location = new System.Drawing.Point(9, 412);
			this.groupBoxSelection.Name = "groupBoxSelection";
			this.groupBoxSelection.Size = new System.Drawing.Size(430, 90);
			this.groupBoxSelection.TabIndex = 15;
			this.groupBoxSelection.TabStop = false;
			this.groupBoxSelection.Text = "Selection";
			// 
			// buttonUncheck
			// 
			this.buttonUncheck.Location = new System.Drawing.Point(212, 32);
			this.buttonUncheck.Name = "buttonUncheck";
			this.buttonUncheck.Size = new System.Drawing.Size(67, 23);
			this.buttonUncheck.TabIndex = 21;
			this.buttonUncheck.Text = "Uncheck";
			this.buttonUncheck.UseVisualStyleBackColor = true;
			this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
			// 
			// buttonSet
			// 
			this.buttonSet.Location = new System.Drawing.Point(9, 61);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(63, 23);
			this.buttonSet.TabIndex = 20;
			this.buttonSet.Text = "Set";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// numericUpDownCheckInterval
			// 
			this.numericUpDownCheckInterval.Location = new System.Drawing.Point(154, 35);
			this.numericUpDownCheckInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDownCheckInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownCheckInterval.Name = "numericUpDownCheckInterval";
			this.numericUpDownCheckInterval.Size = new System.Drawing.Size(46, 20);
			this.numericUpDownCheckInterval.TabIndex = 19;
			this.numericUpDownCheckInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownCheckInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(80, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 13);
			this.label4.TabIndex = 18;
			this.label4.Text = "One of every";
			// 
			// buttonCheck
			// 
			this.buttonCheck.Location = new System.Drawing.Point(8, 32);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new System.Drawing.Size(63, 23);
			this.buttonCheck.TabIndex = 17;
			this.buttonCheck.Text = "Check";
			this.buttonCheck.UseVisualStyleBackColor = true;
			this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
			// 
			// buttonResetInterleave
			// 
			this.buttonResetInterleave.Location = new System.Drawing.Point(213, 61);
			this.buttonResetInterleave.Name = "buttonResetInterleave";
			this.buttonResetInterleave.Size = new System.Drawing.Size(67, 23);
			this.buttonResetInterleave.TabIndex = 16;
			this.buttonResetInterleave.Text = "Reset";
			this.buttonResetInterleave.UseVisualStyleBackColor = true;
			this.buttonResetInterleave.Click += new System.EventHandler(this.buttonResetInterleave_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(78, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "Interleave to";
			// 
			// numericUpDownFolderInterleaveIndexMax
			// 
			this.numericUpDownFolderInterleaveIndexMax.Location = new System.Drawing.Point(155, 64);
			this.numericUpDownFolderInterleaveIndexMax.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.numericUpDownFolderInterleaveIndexMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownFolderInterleaveIndexMax.Name = "numericUpDownFolderInterleaveIndexMax";
			this.numericUpDownFolderInterleaveIndexMax.Size = new System.Drawing.Size(46, 20);
			this.numericUpDownFolderInterleaveIndexMax.TabIndex = 14;
			this.numericUpDownFolderInterleaveIndexMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownFolderInterleaveIndexMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDelete.ForeColor = System.Drawing.Color.Black;
			this.buttonDelete.Location = new System.Drawing.Point(371, 61);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(53, 23);
			this.buttonDelete.TabIndex = 12;
			this.buttonDelete.Text = "Delete Selection";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// labelSelected
			// 
			this.labelSelected.AutoSize = true;
			this.labelSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSelected.Location = new System.Drawing.Point(6, 16);
			this.labelSelected.Name = "labelSelected";
			this.labelSelected.Size = new System.Drawing.Size(49, 13);
			this.labelSelected.TabIndex = 11;
			this.labelSelected.Text = "Selected";
			// 
			// labelContents
			// 
			this.labelContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelContents.AutoSize = true;
			this.labelContents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelContents.Location = new System.Drawing.Point(15, 380);
			this.labelContents.Name = "labelContents";
			this.labelContents.Size = new System.Drawing.Size(49, 13);
			this.labelContents.TabIndex = 14;
			this.labelContents.Text = "Contents";
			// 
			// labelChecked
			// 
			this.labelChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelChecked.AutoSize = true;
			this.labelChecked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelChecked.Location = new System.Drawing.Point(15, 396);
			this.labelChecked.Name = "labelChecked";
			this.labelChecked.Size = new System.Drawing.Size(50, 13);
			this.labelChecked.TabIndex = 13;
			this.labelChecked.Text = "Checked";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(6, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Folder";
			// 
			// textBoxInputFolder
			// 
			this.textBoxInputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxInputFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxInputFolder.Location = new System.Drawing.Point(48, 19);
			this.textBoxInputFolder.Name = "textBoxInputFolder";
			this.textBoxInputFolder.ReadOnly = true;
			this.textBoxInputFolder.Size = new System.Drawing.Size(327, 20);
			this.textBoxInputFolder.TabIndex = 2;
			// 
			// buttonBrowseInputFolder
			// 
			this.buttonBrowseInputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseInputFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowseInputFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBrowseInputFolder.Location = new System.Drawing.Point(381, 16);
			this.buttonBrowseInputFolder.Name = "buttonBrowseInputFolder";
			this.buttonBrowseInputFolder.Size = new System.Drawing.Size(58, 23);
			this.buttonBrowseInputFolder.TabIndex = 3;
			this.buttonBrowseInputFolder.Text = "Browse";
			this.buttonBrowseInputFolder.UseVisualStyleBackColor = true;
			this.buttonBrowseInputFolder.Click += new System.EventHandler(this.buttonBrowseInputFolder_Click);
			// 
			// comboBoxFileType
			// 
			this.comboBoxFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxFileType.FormattingEnabled = true;
			this.comboBoxFileType.Location = new System.Drawing.Point(226, 45);
			this.comboBoxFileType.Name = "comboBoxFileType";
			this.comboBoxFileType.Size = new System.Drawing.Size(64, 21);
			this.comboBoxFileType.TabIndex = 10;
			this.comboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileType_SelectedIndexChanged);
			// 
			// triStateTreeViewInput
			// 
			this.triStateTreeViewInput.AllowDrop = true;
			this.triStateTreeViewInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.triStateTreeViewInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.triStateTreeViewInput.ImageIndex = 1;
			this.triStateTreeViewInput.Location = new System.Drawing.Point(9, 74);
			this.triStateTreeViewInput.Name = "triStateTreeViewInput";
			this.triStateTreeViewInput.SelectedImageIndex = 1;
			this.triStateTreeViewInput.Size = new System.Drawing.Size(430, 303);
			this.triStateTreeViewInput.TabIndex = 8;
			this.triStateTreeViewInput.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.HandleAfterCheck);
			this.triStateTreeViewInput.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.HandleAfterSelect);
			this.triStateTreeViewInput.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
			this.triStateTreeViewInput.DragEnter += new System.Windows.Forms.DragEventHandler(this.HandleDragEnter);
			// 
			// checkBoxIncludeSubFolders
			// 
			this.checkBoxIncludeSubFolders.AutoSize = true;
			this.checkBoxIncludeSubFolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxIncludeSubFolders.Location = new System.Drawing.Point(9, 47);
			this.checkBoxIncludeSubFolders.Name = "checkBoxIncludeSubFolders";
			this.checkBoxIncludeSubFolders.Size = new System.Drawing.Size(112, 17);
			this.checkBoxIncludeSubFolders.TabIndex = 5;
			this.checkBoxIncludeSubFolders.Text = "Include subfolders";
			this.checkBoxIncludeSubFolders.UseVisualStyleBackColor = true;
			this.checkBoxIncludeSubFolders.CheckedChanged += new System.EventHandler(this.checkBoxIncludeSubFolders_CheckedChanged);
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripProgressBarMain,
            this.statusStripLabelSelectedFrame});
			this.statusStripMain.Location = new System.Drawing.Point(0, 514);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(882, 22);
			this.statusStripMain.TabIndex = 1;
			this.statusStripMain.Text = "statusStrip1";
			// 
			// statusStripProgressBarMain
			// 
			this.statusStripProgressBarMain.Name = "statusStripProgressBarMain";
			this.statusStripProgressBarMain.Size = new System.Drawing.Size(150, 16);
			this.statusStripProgressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// statusStripLabelSelectedFrame
			// 
			this.statusStripLabelSelectedFrame.Name = "statusStripLabelSelectedFrame";
			this.statusStripLabelSelectedFrame.Size = new System.Drawing.Size(0, 17);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// fTimer
			// 
			this.fTimer.Interval = 33;
			this.fTimer.Tick += new System.EventHandler(this.TimerTick);
			// 
			// checkBoxSortByDateTime
			// 
			this.checkBoxSortByDateTime.AutoSize = true;
			this.checkBoxSortByDateTime.Location = new System.Drawing.Point(306, 47);
			this.checkBoxSortByDateTime.Name = "checkBoxSortByDateTime";
			this.checkBoxSortByDateTime.Size = new System.Drawing.Size(113, 17);
			this.checkBoxSortByDateTime.TabIndex = 17;
			this.checkBoxSortByDateTime.Text = "Sort by Date/Time";
			this.checkBoxSortByDateTime.UseVisualStyleBackColor = true;
			this.checkBoxSortByDateTime.CheckedChanged += new System.EventHandler(this.checkBoxSortByDateTime_CheckedChanged);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 562);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::AppConfig.AppSettings.Default, "FormLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Location = global::AppConfig.AppSettings.Default.FormLocation;
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(900, 600);
			this.Name = "Form1";
			this.Text = "Form1";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.groupBoxOutput.ResumeLayout(false);
			this.groupBoxOutput.PerformLayout();
			this.groupBoxPreview.ResumeLayout(false);
			this.groupBoxPreview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewInterleaveIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPreview)).EndInit();
			this.panelImageBackground.ResumeLayout(false);
			this.panelImageBackground.PerformLayout();
			this.groupBoxInput.ResumeLayout(false);
			this.groupBoxInput.PerformLayout();
			this.groupBoxSelection.ResumeLayout(false);
			this.groupBoxSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCheckInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFolderInterleaveIndexMax)).EndInit();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The order matters: the workers are wired before the controls exist, options are loaded
		/// before anything reads opts, and licensing is set up before UpdateDisplay, which tests
		/// both licenses.
		/// </summary>
		public MainForm( string[] theArgs )
		{
			proVersionEnabled = false;
			thisApplicationName = System.Reflection.Assembly.GetExecutingAssembly( ).GetName( ).Name;
			Options.Opts.xmlNameSpace = xmlNameSpace;
			theProject = null;
			cameraController = new CameraController( );

			this.backgroundWorkerGetFiles.WorkerReportsProgress = true;
			this.backgroundWorkerGetFiles.WorkerSupportsCancellation = true;
			this.backgroundWorkerGetFiles.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerGetFilesProgressChanged);
			this.backgroundWorkerGetFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler( this.BackgroundWorkerGetFilesRunWorkerCompleted );
			this.backgroundWorkerGetFiles.DoWork += new DoWorkEventHandler( this.BackgroundWorkerGetFilesDoWork );

			this.backgroundWorkerResequence.WorkerReportsProgress = true;
			this.backgroundWorkerResequence.WorkerSupportsCancellation = true;
			this.backgroundWorkerResequence.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerResequenceProgressChanged);
			this.backgroundWorkerResequence.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerResequenceRunWorkerCompleted);
			this.backgroundWorkerResequence.DoWork += new DoWorkEventHandler(this.BackgroundWorkerResequenceDoWork);

			InitializeComponent();

			// The timer starts before a project exists; its tick only reads theProject once a
			// check change or playback is pending.
			fTimer.Enabled = true;

			// Any exception here falls back to default options; a zero PreviewFrameRate in the
			// loaded options keeps them and leaves the timer's interval as it is.
			try
			{
				opts = Options.Opts.OptsLoad( );
				if( opts.mainOpts.PreviewFrameRate > 0 )
				{
					fTimer.Interval = 1000 / opts.mainOpts.PreviewFrameRate;
				}
			}
			catch( Exception )
			{
				opts = new Options.Opts( );
			}
			// The built-in image types are added each start, so the file-type list always offers
			// them next to types found while scanning.
			opts.mainOpts.AddFileType( ".jpg" );
			opts.mainOpts.AddFileType( ".cr2" );
			opts.mainOpts.AddFileType( ".crw" );
			opts.mainOpts.AddFileType( ".bmp" );
			opts.mainOpts.AddFileType( ".raw" );
			opts.mainOpts.AddFileType( ".gif" );
			opts.mainOpts.AddFileType( ".png" );

			// Registers the debug flags that AboutHandler and UpdateDisplay read.
			opts.debugOpts.add_Flag( "showAboutDetails" );
			opts.debugOpts.add_Flag( "showProjectInfoInDebugPanel" );
			// Static project settings: every project file uses this extension, and the load and
			// save dialogs filter on it.
			Project.Proj.extension = ".gbseqn";
			Project.Proj.defaultFolder = opts.mainOpts.DefaultProjectFolder;

			trialReminderPending = false;

			this.InitializeLicensing( );

			// The histogram panel is made from the image panel and its background; its Paint event
			// draws the preview.
			imageDisplayArea = new HistogramPanel( panelImage, panelImageBackground );
			imageDisplayArea.Paint += new PaintEventHandler( this.PaintImageDisplayArea );

			this.Size = global::AppConfig.AppSettings.Default.MySize;
			this.Location = global::AppConfig.AppSettings.Default.MyLoc;
			this.WindowState = global::AppConfig.AppSettings.Default.MyState;

			this.Redraw( );
			this.UpdateDisplay( );

			// Creates the default project folder when missing; a failure is reported but start-up
			// goes on.
			if( !Directory.Exists( opts.mainOpts.DefaultProjectFolder ) )
			{
				try
				{
					Directory.CreateDirectory( opts.mainOpts.DefaultProjectFolder );
				}
				catch( Exception eBadFolderName )
				{
					this.ShowException( "Error creating project folder", eBadFolderName );
				}
			}

			bool projFileLoaded = false;
			// A command-line argument is used only with an active license; a name that doesn't
			// exist as given is tried in the default project folder, so "shoot.gbseqn" becomes
			// DefaultProjectFolder\shoot.gbseqn, and only files with the project extension are
			// opened.
			if( theArgs.Length >= 1 )
			{
				if( licenseTrial.IsActive( ) || licenseProduct.IsActive( ) )
				{
					string fileName = theArgs[ 0 ];
					//Open a file from the command line
					try
					{
						FileInfo fInfo = new FileInfo( fileName );
						if( fInfo.Exists == false )
						{
							fileName = opts.mainOpts.DefaultProjectFolder + "\\" + fileName;
							fInfo = new FileInfo( fileName );
						}
						if( string.Compare( fInfo.Extension, Project.Proj.extension, true ) == 0 )
						{
							projFileLoaded = this.OpenProject( fileName );
						}
					}
					catch( Exception )
					{ 
						//bad file name
						//fall through to load recent project
					}
				}
			}

			// If nothing was loaded from the command line, the most recent project is tried when
			// the option is on, and otherwise, or on failure, a new project is made.
			if( !projFileLoaded )
			{
				if( opts.mainOpts.LoadMostRecentProject )
				{
					if( licenseTrial.IsActive( ) || licenseProduct.IsActive( ) )
					{
						projFileLoaded = this.OpenProject( opts.mainOpts.GetRecentProjectName( 0 ) );
					}
				}

				if( !projFileLoaded )
				{
					this.NewProject( );
				}
			}

			// Selecting the project's type can raise comboBoxFileType_SelectedIndexChanged, which
			// rescans the tree; when the type isn't listed the rescan is called directly.
			int idx = comboBoxFileType.FindStringExact( theProject.Setup.FileExtension );
			if( idx >= 0 )
			{
				comboBoxFileType.SelectedIndex = idx;
			}
			else
			{
				this.RefreshFileTree( );
			}
			// Loading and rescanning mark the project changed, so the flag is cleared here to
			// start clean.
			theProject.changed = false;

			this.checkBoxPlay.Checked = playImages;
			// Only the free license is offered in the Help menu, under a new caption.
			this.productLicenseToolStripMenuItem.Visible = false;
			this.trialLicenseToolStripMenuItem.Text = "Free license";
			SplashForm.CloseSplash( );
		}

		/// <summary>
		/// Stops the camera controller when called from OnClosing (closeForm false), after the
		/// save question, then stores the window state; for a maximized or minimized window
		/// RestoreBounds gives the normal size and place, so the next start doesn't open at
		/// full-screen size. Close raises FormClosing, so OnClosing runs after this when closeForm
		/// is true, and a Cancel answer there leaves the controller working.
		/// </summary>
		public void SaveWindowState( bool closeForm )
		{
			if( !closeForm )
			{
				cameraController.ClearHandlerAndTerminate( );
			}
			global::AppConfig.AppSettings.Default.MyState = this.WindowState;
			if( this.WindowState == FormWindowState.Normal )
			{
				global::AppConfig.AppSettings.Default.MySize = this.Size;
				global::AppConfig.AppSettings.Default.MyLoc = this.Location;
			}
			else
			{
				global::AppConfig.AppSettings.Default.MySize = this.RestoreBounds.Size;
				global::AppConfig.AppSettings.Default.MyLoc = this.RestoreBounds.Location;
			}
			global::AppConfig.AppSettings.Default.Save( );
			if( closeForm )
			{
				this.Close( );
			}
		}

		/// <summary>
		/// Creates the free and purchased license records; only the free one is tested for
		/// registration here, and UpdateDisplay then disables the menus and group boxes unless one
		/// of them is active.
		/// </summary>
		private void InitializeLicensing( )
		{
			bool isRegistered = false;
			LicenseManager.productCode = "20100202";
			LicenseManager.serialSequenceCode = "5";

			licenseTrial = new LicenseInfo( "Free license", "GBRFreeLicense", "1.0", "<free-license-key>", "English.data", "", true, "" );
			licenseProduct = new LicenseInfo( "Purchased product", "GBRProduct5", "1.0", "<product-license-key>", "English.data", "", false, "" );
			if( licenseTrial.IsRegistered( ) )
			{
				isRegistered = true;
			}

			if( isRegistered == false )
			{
				string msg = "Free license: " + licenseTrial.GetRegistrationName( ) + Environment.NewLine;
				msg += "All program functions have been deactivated";

				MessageBox.Show( msg, thisApplicationName );
			}
		}

		public bool ProVersionEnabled
		{
			get
			{
				return proVersionEnabled;
			}
			set
			{
				proVersionEnabled = value;
			}
		}

		/// <summary>
		/// The activation flags in the options only ever go from false to true: each is ORed with
		/// its stored value.
		/// </summary>
		public bool UpdateLicenseStatus( bool force )
		{
			opts.mainOpts.TrialWasActivated = licenseTrial.IsActive( ) || opts.mainOpts.TrialWasActivated;
			opts.mainOpts.ProductWasActivated = licenseProduct.IsActive( ) || opts.mainOpts.ProductWasActivated;

			if( licenseTrial.IsProVersionEnabled( ) || licenseProduct.IsProVersionEnabled( ) )
			{
				ProVersionEnabled = true;
			}
			else
			{
				ProVersionEnabled = false;
			}
			return ProVersionEnabled;
		}

		/// <summary>
		/// Suspending and resuming layout with nothing between lets any pending layout run once.
		/// </summary>
		private void Redraw( )
		{
			SuspendLayout( );

			ResumeLayout( );
		}

		/// <summary>
		/// Pushes project, count and selection state into the controls while updatingControls is
		/// set; the file-type combo is rebuilt on every call and the selection falls back to index
		/// 0 when the project's type isn't listed.
		/// </summary>
		private void UpdateDisplay( )
		{
			updatingControls = true;

			fileToolStripMenuItem.Enabled = licenseTrial.IsActive( ) || licenseProduct.IsActive( );
			toolsToolStripMenuItem.Enabled = licenseTrial.IsActive( ) || licenseProduct.IsActive( );
			groupBoxInput.Enabled = licenseTrial.IsActive( ) || licenseProduct.IsActive( );
			groupBoxOutput.Enabled = licenseTrial.IsActive( ) || licenseProduct.IsActive( );
			groupBoxPreview.Enabled = licenseTrial.IsActive( ) || licenseProduct.IsActive( );

			// Writes project details to the debug panel only when this debug flag is set; the
			// panel is made and shown the first time.
			if( opts.debugOpts.get_Flag( "showProjectInfoInDebugPanel" ) )
			{
				if( debugOut == null || debugOut.IsDisposed )
				{
					debugOut = new DebugLogControl( );
					this.Controls.Add( debugOut );
				}
				this.DoProjectInfo( );
			}

			string title;
			if( theProject != null )
			{
				title = string.Format( "{0}: {1}", thisApplicationName, theProject.FileName );
			}
			else
			{
				title = thisApplicationName;
			}
			this.Text = title;

			if( theProject != null )
			{
				textBoxInputFolder.Text = theProject.Setup.SourceFolder;
				textBoxOutputFolder.Text = theProject.Setup.DestFolder;
				checkBoxIncludeSubFolders.Checked = theProject.Setup.IncludeSubFolders;
				checkBoxDeinterleave.Checked = theProject.Setup.DeinterleaveOutput;
				checkBoxSortByDateTime.Checked = theProject.Setup.SortByDateTime;
			}

			// The combo is cleared and refilled under the updatingControls guard, so its change
			// handler doesn't rescan during the rebuild.
			comboBoxFileType.Items.Clear( );
			int index = 0;
			int selectedIndex = 0;
			foreach( string fileType in opts.mainOpts.FileTypes )
			{
				comboBoxFileType.Items.Add( fileType );
				if( theProject != null && string.Compare( fileType, theProject.Setup.FileExtension, true ) == 0 )
				{
					selectedIndex = index;
				}
				index++;
			}
			comboBoxFileType.SelectedIndex = selectedIndex;

			if( rootNode != null )
			{
				labelContents.Text = string.Format( "Contents: {0} files in {1} folder(s)", rootNode.FileCount, rootNode.FolderCount );
			}
			else
			{
				labelContents.Text = "Contents: none";
			}
			labelChecked.Text = string.Format( "Checked: {0} files and {1} folder(s)", checkedFileCount, checkedFolderCount );

			// For a folder the interleave maximum can be edited only when the folder has a log,
			// and it shows the log's maximum; for a file it shows the file's own interleave index,
			// or 1 when it has none.
			if( selectedNode != null )
			{
				groupBoxSelection.Enabled = true;
				numericUpDownFolderInterleaveIndexMax.Enabled = false;
				statusStripLabelSelectedFrame.Text = string.Format( "Selected: {0}", selectedNode.FullName );
				if( selectedNode.IsFolder )
				{
					labelSelected.Text = string.Format( "Folder: {0}, {1} files in {2} folder(s)", selectedNode.Name, selectedNode.FileCount, selectedNode.FolderCount );
					if( selectedNode.folderLog != null )
					{
						numericUpDownFolderInterleaveIndexMax.Value = selectedNode.folderLog.maxInterleave;
						numericUpDownFolderInterleaveIndexMax.Enabled = true;
					}
				}
				else
				{
					labelSelected.Text = string.Format( "File: {0}", selectedNode.Name );
					numericUpDownFolderInterleaveIndexMax.Enabled = true;
					if( selectedNode.imageInfo == null )
					{
						numericUpDownFolderInterleaveIndexMax.Value = 1;
					}
					else
					{
						numericUpDownFolderInterleaveIndexMax.Value = selectedNode.imageInfo.InterleaveIndex;
					}
				}
			}
			else
			{
				groupBoxSelection.Enabled = false;
				statusStripLabelSelectedFrame.Text = "Selected: nothing";
				labelSelected.Text = "";
			}

			buttonDelete.Enabled = opts.mainOpts.AllowDelete;

			// The track bar spans the checked nodes, folders included; tick spacing is Count / 30
			// capped at 100, so 600 nodes give 20 and 6000 give 100, while fewer than 30 give 0.
			if( nodesChecked.Count > 0 )
			{
				trackBarPreview.Maximum = nodesChecked.Count - 1;
				trackBarPreview.Minimum = 0;
				trackBarPreview.TickFrequency = Math.Min( 100, nodesChecked.Count / 30 );
			}
			else
			{
				trackBarPreview.Maximum = 1;
				trackBarPreview.Minimum = 0;
			}

			updatingControls = false;
		}

		/// <summary>
		/// Lists the message and up to ten nested inner exception messages in one box.
		/// </summary>
		private void ShowException( string msg, System.Exception ex )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendLine( msg );
			for( int i = 0; ex != null && i < 10; i++, ex = ex.InnerException )
			{
				sb.AppendLine( ex.Message );
			}
			MessageBox.Show( sb.ToString( ), thisApplicationName );
		}

		/// <summary>
		/// The options dialog edits a clone, so Cancel leaves opts untouched; on OK the clone
		/// replaces opts and the timer interval is recalculated, and a zero frame rate leaves the
		/// old interval in place.
		/// </summary>
		private void EditOptions( )
		{
			OptionsDialog optionsDialog = new OptionsDialog( );

			MainOptionsControl optionsUserControlPanel = new MainOptionsControl( );
			optionsUserControlPanel.Options = (MainOptions)opts.mainOpts.Clone( );

			optionsDialog.AddPanel( "Main", optionsUserControlPanel.Panel );
			DebugOptionsControl debugOptionsControl = new DebugOptionsControl( );
			debugOptionsControl.Options = opts.debugOpts;
			if( opts.debugOpts.showDebugPanel.Value )
			{
				optionsDialog.AddPanel( "Debug", debugOptionsControl.Panel );
			}

			DialogResult dlgResult = optionsDialog.ShowDialog( );
			if( dlgResult == DialogResult.OK )
			{
				opts.mainOpts = optionsUserControlPanel.Options;
				opts.debugOpts = debugOptionsControl.Options;
				try
				{
					fTimer.Interval = 1000 / opts.mainOpts.PreviewFrameRate;
				}
				catch( Exception )
				{
				}
				this.UpdateDisplay( );
			}
		}

		/// <summary>
		/// With doUI the project may be saved first after asking; a Cancel answer skips saving the
		/// options and is returned, so closing can be stopped. Errors while saving options are
		/// ignored.
		/// </summary>
		private DialogResult SaveOptions( bool doUI )
		{
			DialogResult dlgResult = DialogResult.No;
			if( doUI == true )
			{
				dlgResult = DoSave( true, true );
			}

			if( dlgResult != DialogResult.Cancel )
			{
				try
				{
					opts.OptsSave( );
				}
				catch( System.Exception )
				{
				}
			}

			return dlgResult;

		}

		private void DoProjectInfo( )
		{
			if( debugOut != null && theProject != null )
			{
				debugOut.AppendLine( "---- Project info ----" );
				debugOut.AppendText( theProject.ToString( ) );
			}
		}

		/// <summary>
		/// Copies the preview settings into their controls, whose handlers write them back to
		/// Setup, rescans the tree and re-checks the stored file names. The search cursor only
		/// moves forward, so names must come in theFileList order; a name not found leaves the
		/// cursor at the end and the remaining names then find no match. Names are compared without
		/// regard to case.
		/// </summary>
		private void DoOpenRecentProject( )
		{
			numericUpDownPreviewInterleaveIndex.Value = theProject.Setup.InterleaveIndexPreview;
			checkBoxDeinterleavePreview.Checked = theProject.Setup.DeinterleavePreview;
			this.RefreshFileTree( );

			ArrayList aFileNames = theProject.CheckedFileNames;
			int i = 0;
			foreach( string fileName in aFileNames )
			{
				bool bFound = false;
				while( !bFound && i < theFileList.Count )
				{
					CameraFile fileInfo = ( CameraFile )theFileList[ i ];
					bFound = string.Compare( fileName, fileInfo.FullName, true ) == 0;
					if( bFound == true )
					{
						triStateTreeViewInput.CheckIt( fileInfo, TriStateTreeView.CheckState.Checked );
					}
					else
					{
						i = i + 1;
					}
				}
			}

			this.UpdateDisplay( );
		}

		/// <summary>
		/// New projects take their folders and overwrite setting from the options and then follow
		/// the same rescan path as a loaded project.
		/// </summary>
		private void NewProject( )
		{
			theProject = new Proj( );
			theProject.Setup.SourceFolder = opts.mainOpts.DefaultInputFolder;
			theProject.Setup.DestFolder = opts.mainOpts.DefaultOutputFolder;
			theProject.Setup.OverwriteExistingOutputFiles = opts.mainOpts.AllowOverwrite;
			this.DoOpenRecentProject( );
		}

		/// <summary>
		/// A changed project is asked about first, as New does: Cancel keeps it and returns false,
		/// Yes saves it. On a load failure the error is shown and a new project takes over; the
		/// finally block re-applies and rescans whichever project is now current and adds its path
		/// to the recent list. Returns true only when the file loaded.
		/// </summary>
		private bool OpenProject( string fileName )
		{
			bool openedOK = false;
			DialogResult dlgResult = this.DoSave( );
			if( dlgResult == DialogResult.Cancel )
			{
				return false;
			}
			if( dlgResult == DialogResult.Yes )
			{
				SaveProject( theProject.PathName );
			}
			try
			{
				theProject = Project.Proj.Open( fileName );
				openedOK = true;
			}
			catch( System.Exception ex )
			{
				this.ShowException( "Error opening project file", ex );
				this.NewProject( );
			}
			finally
			{
				this.DoOpenRecentProject( );
				opts.mainOpts.AddRecentProject( theProject.PathName );
			}
			return openedOK;
		}

		/// <summary>
		/// Stores only checked files, not folders, as the project's checked names, then writes the
		/// project and puts it at the head of the recent list; the display is refreshed whether or
		/// not the save worked.
		/// </summary>
		private void SaveProject( string fileName )
		{
			try
			{
				theProject.changed = false;

				ArrayList fileNames = new ArrayList( );
				foreach( CameraFile info in nodesChecked )
				{
					if( info.IsFolder == false )
					{
						fileNames.Add( info.FullName );
					}
				}
				theProject.CheckedFileNames = fileNames;
				Proj.Save( theProject, fileName );
				opts.mainOpts.AddRecentProject( theProject.PathName );
			}
			catch( Exception ex )
			{
				this.ShowException( "Error saving file", ex );
			}
			finally
			{
				this.UpdateDisplay( );
			}
		}

		/// <summary>
		/// Asks Yes, No or Cancel only for a changed project; otherwise the answer is No.
		/// </summary>
		private DialogResult DoSave( )
		{
			DialogResult dlgResult = DialogResult.No;
			if( theProject != null )
			{
				if( theProject.changed == true )
				{
					dlgResult = MessageBox.Show( string.Format("Save {0} before closing?", theProject.PathName ), string.Format("{0} project has been changed", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name), MessageBoxButtons.YesNoCancel );

				}
			}
			return dlgResult;
		}

		/// <summary>
		/// For a changed project, asks first or treats the answer as Yes; unless the answer is
		/// Cancel, a Yes saves to the project's path and a new project is then started in every
		/// case. New, Close and closing the window all go through here.
		/// </summary>
		private DialogResult DoSave( bool askBeforeSaving, bool forceNewProject )
		{
			DialogResult dlgResult = DialogResult.No;
			if( theProject != null )
			{
				if( theProject.changed == true )
				{
					if( askBeforeSaving )
					{
						dlgResult = this.DoSave( );
					}
					else
					{
						dlgResult = DialogResult.Yes;
					}
				}
			}

			if( dlgResult != DialogResult.Cancel )
			{
				if( dlgResult == DialogResult.Yes )
				{
					SaveProject( theProject.PathName );
				}
				this.NewProject( );
			}
			return dlgResult;
		}

		/// <summary>
		/// A Windows shutdown skips the save question. A Cancel answer keeps the window open and
		/// drops a pending close. If the thumbnail worker is still busy, closing is held off and
		/// requestTerminating tells its completion handler to finish the close.
		/// </summary>
		private void OnClosing( object sender, FormClosingEventArgs e )
		{
			DialogResult dlgResult = SaveOptions( ( e.CloseReason != CloseReason.WindowsShutDown ) );
			if( dlgResult == DialogResult.Cancel )
			{
				e.Cancel = true; // don't close
				requestTerminating = false;
				return;
			}

			backgroundWorkerGetFiles.CancelAsync( );
			if( backgroundWorkerGetFiles.IsBusy )
			{
				requestTerminating = true;
				e.Cancel = true;
				return;
			}

			this.SaveWindowState( false );
		}

		/// <summary>
		/// Guarded, because UpdateDisplay refills this combo; a real change stores a copy of the
		/// type, marks the project changed and rescans with the new filter.
		/// </summary>
		private void comboBoxFileType_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( !updatingControls )
			{
				ComboBox comboBoxFileType = ( ComboBox )sender;
				theProject.Setup.FileExtension = string.Copy( ( string )comboBoxFileType.SelectedItem );
				theProject.changed = true;
				this.RefreshFileTree( );
			}
		}

		private void newToolStripMenuItem_Click( object sender, EventArgs e )
		{
			DoSave( true, false );
		}

		/// <summary>
		/// The dialog opens in the last folder used, and that folder is remembered for next time.
		/// </summary>
		private void openToolStripMenuItem_Click( object sender, EventArgs e )
		{
			openFileDialog1.InitialDirectory = folderName;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.FileName = "";
			openFileDialog1.DefaultExt = Proj.extension;
			openFileDialog1.Filter = Proj.Filter;

			if( openFileDialog1.ShowDialog( ) == DialogResult.OK )
			{
				FileInfo fileInfo = new FileInfo( openFileDialog1.FileName );
				folderName = fileInfo.Directory.ToString( );
				OpenProject( openFileDialog1.FileName );
			}
		}

		private void closeToolStripMenuItem_Click( object sender, EventArgs e )
		{
			DoSave( true, false );
		}

		private void saveToolStripMenuItem_Click( object sender, EventArgs e )
		{
			this.SaveProject( "" );
		}

		/// <summary>
		/// Starts from the project's current path and records the folder chosen for later dialogs.
		/// </summary>
		private void saveAsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			saveFileDialog1.FileName = theProject.PathName;
			saveFileDialog1.DefaultExt = Proj.extension;
			saveFileDialog1.Filter = Proj.Filter;
			saveFileDialog1.InitialDirectory = folderName;
			saveFileDialog1.AddExtension = true;
			saveFileDialog1.RestoreDirectory = true;

			if( saveFileDialog1.ShowDialog( ) == DialogResult.OK )
			{
				FileInfo fileInfo = new FileInfo( saveFileDialog1.FileName );
				folderName = fileInfo.Directory.ToString( );
				SaveProject( saveFileDialog1.FileName );
			}

		}

		/// <summary>
		/// Settings are edited on a clone and replace the project's only on OK, which also marks
		/// the project changed.
		/// </summary>
		private void projectSettingsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			OptionsDialog optionsDialog = new OptionsDialog( );
			SetupPanel setupPanel = new SetupPanel( );
			optionsDialog.AddPanel( "Setup", setupPanel.Panel );
			setupPanel.Setup = (Setup)theProject.Setup.Clone( );

			DialogResult dlgResult = optionsDialog.ShowDialog( );
			if( dlgResult == DialogResult.OK )
			{
				theProject.Setup = setupPanel.Setup;
				theProject.changed = true;
				this.UpdateDisplay( );
			}

		}


		/// <summary>
		/// Also wired to the Recent Projects item's own Click; comparing against that item's
		/// caption ignores clicks on the parent, so only entries holding a path open a project.
		/// </summary>
		private void recentProjectMenuClicked(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			string txt = item.Text;

			if( txt != null && string.Compare( txt, this.recentProjectsToolStripMenuItem.Text, true ) != 0 )
			{
				this.OpenProject( txt );
			}
		}

		/// <summary>
		/// Options are saved without asking here; the save question comes afterwards from
		/// OnClosing, which Close raises through SaveWindowState.
		/// </summary>
		private void exitToolStripMenuItem_Click( object sender, EventArgs e )
		{
			DialogResult dlgResult = this.SaveOptions( false );
			if( dlgResult != DialogResult.Cancel )
			{

				backgroundWorkerGetFiles.CancelAsync( );
				if( backgroundWorkerGetFiles.IsBusy )
				{
					requestTerminating = true;
					return;
				}
				this.SaveWindowState( true );
			}
		}

		private void optionsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			this.EditOptions( );
			this.UpdateDisplay( );
		}

		/// <summary>
		/// Adds the options and license folders and the active licenses' numbers and remaining
		/// trial days to the about box.
		/// </summary>
		private void AboutHandler(object sender, EventArgs e)
		{
			GBAboutBox.GBAboutDialog aboutBox = new GBAboutBox.GBAboutDialog( );
			aboutBox.ShowRegistration = false;
			aboutBox.ShowDetails = opts.debugOpts.get_Flag( "showAboutDetails" );
 			System.Text.StringBuilder sb = new System.Text.StringBuilder( );
 			sb.AppendLine( string.Format( "Program options folder: {0}", Options.Opts.pathName ) );
 			sb.AppendLine( string.Format( "Program license folder: {0}", LicenseManager.GetLicensePathFolderName( ) ) );
 			sb.AppendLine( "------------------------------" );
 			if( licenseProduct.IsActive( ) )
 			{
 				sb.AppendLine( string.Format( "Product license request number: {0}", licenseProduct.GetLicenseRequestNumber( ) ) );
 				sb.AppendLine( string.Format( "Product license activation code: {0}", licenseProduct.GetActivationCodeStraight( ) ) );
 				sb.AppendLine( string.Format( "Product license serial number: {0}", licenseProduct.GetRegistrationNumber( ) ) );
 			}
 			if( licenseTrial.IsActive( ) )
 			{
 				sb.AppendLine( string.Format( "Trial license: {0} days remaining", licenseTrial.GetDaysUntilTrialExpires( ) ) );
 				sb.AppendLine( string.Format( "Trial license request number: {0}", licenseTrial.GetLicenseRequestNumber( ) ) );
 				sb.AppendLine( string.Format( "Trial license activation code: {0}", licenseTrial.GetActivationCodeStraight( ) ) );
 			}
			aboutBox.ExtraText = sb.ToString( );
			aboutBox.ShowDialog(this);

		}

		/// <summary>
		/// Rebuilds the recent list each time it opens, disposing the old drop-down; paths that no
		/// longer exist, or that can't be read, are left out.
		/// </summary>
		private void recentProjectItemMenuClicked( object sender, EventArgs e )
		{
			if( recentProjectsToolStripMenuItem.DropDownItems.Count > 0 )
			{
				recentProjectsToolStripMenuItem.DropDown.Dispose( );
			}
			recentProjectsToolStripMenuItem.DropDown = new ToolStripDropDown( );
			for( int i = 0; i < opts.mainOpts.NumberRecentProjects( ); i++ )
			{
				try
				{
					FileInfo fileInfo = new FileInfo( opts.mainOpts.GetRecentProjectName( i ) );
					if( fileInfo.Exists )
					{
						ToolStripMenuItem item = new ToolStripMenuItem( );
						item.Text = fileInfo.FullName;
						item.Tag = fileInfo;
						recentProjectsToolStripMenuItem.DropDownItems.Add( item );
						item.Click += new EventHandler( this.recentProjectMenuClicked );
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Save is enabled only for a changed project; Close, Save and Save As need a project, and
		/// Recent Projects needs at least one entry.
		/// </summary>
		private void MenuProjectOpening( object sender, EventArgs e )
		{
			newToolStripMenuItem.Enabled = true;
			openToolStripMenuItem.Enabled = true;
			exitToolStripMenuItem.Enabled = true;
			if( theProject != null )
			{
				closeToolStripMenuItem.Enabled = true;
				saveToolStripMenuItem.Enabled = theProject.changed;
				saveAsToolStripMenuItem.Enabled = true;
			}
			else
			{
				closeToolStripMenuItem.Enabled = false;
				saveToolStripMenuItem.Enabled = false;
				saveAsToolStripMenuItem.Enabled = false;
			}

			if( opts.mainOpts.NumberRecentProjects( ) > 0 )
			{
				recentProjectsToolStripMenuItem.Enabled = true;
			}
			else
			{
				recentProjectsToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps the preview panel filling its black background with fixed margins: 10 pixels off
		/// the width and its top offset plus 8 off the height, so a 402x326 background with the
		/// panel at Y 29 gives 392x289.
		/// </summary>
		private void OnLayoutImageBackground(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if( imageDisplayArea != null )
			{
				imageDisplayArea.Size = new System.Drawing.Size(this.panelImageBackground.Width - ( 5 * 2 ), this.panelImageBackground.Height - imageDisplayArea.Location.Y - ( 5 + 3 ) );
				imageDisplayArea.Invalidate( );
			}
		}

		/// <summary>
		/// Selecting a node stops playback, so the next tick doesn't move the preview away, and
		/// makes the node the preview; a missing thumbnail is made here on the UI thread, with the
		/// raw flag set for the .crw and .cr2 types.
		/// </summary>
		private void HandleAfterSelect( object sender, TreeViewEventArgs e )
		{
			TriStateTreeView ttv = ( TriStateTreeView )sender;
			TreeNode selNode = ttv.SelectedNode;

			bool rawFile = ( 0 == String.Compare( ".crw", ( theProject.Setup.FileExtension ), true ) ) || ( 0 == String.Compare( ".cr2", ( theProject.Setup.FileExtension ), true ) );
			if( selNode != null )
			{
				checkBoxPlay.Checked = false;
				playImages = false;

				selectedNode = (CameraFile)selNode.Tag;
				previewNode = selectedNode;

				if( previewNode.BmThumb == null )
				{
					previewNode.GenerateThumbnail( cameraController, rawFile );
				}
			}
			UpdateDisplay( );
			imageDisplayArea.Invalidate( );
		}

		/// <summary>
		/// Each tick counts down the delayed check refresh, steps playback and shows the trial
		/// reminder once when it is pending.
		/// </summary>
		private void TimerTick( object sender, System.EventArgs e )
		{
			if( delayDoEvents > 0 )
			{
				// When the countdown runs out, checked files are numbered 1..n in check order,
				// folders are only counted, imageLog is rebuilt from the files, and the thumbnail
				// worker is started, or asked to stop if it is still busy.
				delayDoEvents -= fTimer.Interval;
				if( delayDoEvents <= 0 )
				{
					nodesChecked = triStateTreeViewInput.GetCheckedNodes( );

					checkedFileCount = 0;
					checkedFolderCount = 0;
					imageLog = new ImageLog( );

					foreach( CameraFile node in nodesChecked )
					{
						if( node.IsFolder == true )
						{
							checkedFolderCount++;
						}
						else
						{
							node.imageInfo.ImageNumber = checkedFileCount + 1;
							checkedFileCount++;

							imageLog.list.Add( node.imageInfo );
						}
					}

					UpdateDisplay( );
					this.BackgroundWorkerGetFiles( );
				}
			}
			// During deinterleaved preview the step is the folder's interleave maximum, so only
			// one group is visited. With a maximum of 3, preview index 2 and a track-bar maximum
			// of 8, values go 1, 4, 7, and then 10 wraps back to 1, or to the maximum when that is
			// less. Setting Value raises ValueChanged, which moves the preview.
			if( playImages && ( checkedIndexes.Count > 0 ) )
			{
				int deinterleaveCount = 1;
				if( theProject.Setup.DeinterleavePreview && previewNode != null && previewNode.parent != null )
				{
					deinterleaveCount = previewNode.parent.MaxInterleave;
				}

				int val = trackBarPreview.Value + deinterleaveCount;
				if( val > trackBarPreview.Maximum )
				{
					val = 0;
					if( theProject.Setup.DeinterleavePreview )
					{
						val = Math.Min( theProject.Setup.InterleaveIndexPreview - 1, trackBarPreview.Maximum );
					}
				}
				trackBarPreview.Value = val;
			}

			if( trialReminderPending && !trialReminderShown )
			{
				TrialReminderForm reminder = new TrialReminderForm( thisApplicationName, licenseTrial.GetDaysUntilTrialExpires( ) );
				reminder.Show( );
				trialReminderShown = true;
			}
		}

		/// <summary>
		/// A new source folder marks the project changed and rescans the tree.
		/// </summary>
		private void buttonBrowseInputFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog( );
			folderBrowserDialog.SelectedPath = theProject.Setup.SourceFolder;
			if( folderBrowserDialog.ShowDialog( ) == DialogResult.OK )
			{
				theProject.Setup.SourceFolder = folderBrowserDialog.SelectedPath;
				theProject.changed = true;
				this.RefreshFileTree( );
			}
		}

		/// <summary>
		/// An output folder equal to or inside the source tree is refused.
		/// </summary>
		private void buttonBrowseOutputFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog( );
			folderBrowserDialog.SelectedPath = theProject.Setup.DestFolder;

			if( folderBrowserDialog.ShowDialog() == DialogResult.OK )
			{
				if( this.FolderIsOutsideSourcePath( folderBrowserDialog.SelectedPath ) )
				{
					theProject.Setup.DestFolder = folderBrowserDialog.SelectedPath;
					theProject.changed = true;
					this.UpdateDisplay( );
				}
				else
				{
					MessageBox.Show( "Output folder cannot be a subfolder of input folder", "EvreTix Output" );
				}
			}
		}

		/// <summary>
		/// This handler has no updatingControls guard, so when UpdateDisplay sets the box it also
		/// stores the value, marks the project changed and rescans.
		/// </summary>
		private void checkBoxIncludeSubFolders_CheckedChanged( object sender, System.EventArgs e )
		{
			theProject.Setup.IncludeSubFolders = checkBoxIncludeSubFolders.Checked;
			theProject.changed = true;
			this.RefreshFileTree( );
		}

		/// <summary>
		/// Only a single dropped item is acted on; a folder becomes the source of a fresh project
		/// and is scanned, and anything else gets a message.
		/// </summary>
		private void HandleDragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData( DataFormats.FileDrop );

			if( files.Length == 1 )
			{
				DirectoryInfo directoryInfo = new DirectoryInfo( files[ 0 ] );
				if( directoryInfo.Exists )
				{
					this.NewProject( );
					theProject.Setup.SourceFolder = directoryInfo.FullName;
					theProject.changed = true;
					this.RefreshFileTree( );
				}
				else
				{
					MessageBox.Show( "Only folders can be dragged and dropped", thisApplicationName );
				}
			}

		}

		/// <summary>
		/// Any file drop is accepted here; HandleDragDrop decides whether it is a folder.
		/// </summary>
		private void HandleDragEnter(object sender, DragEventArgs e)
		{
			if( e.Data.GetDataPresent( DataFormats.FileDrop, false ) == true )
			{
				e.Effect = DragDropEffects.All;
			}
		}

		/// <summary>
		/// After the license dialog closes, license status and control enabling are re-evaluated.
		/// </summary>
		private void productLicenseToolStripMenuItem_Click( object sender, EventArgs e )
		{
			LicenseDialog licenseDlg = new LicenseDialog( );
			licenseDlg.SetProductName( "" );
			licenseDlg.SetLicense( licenseProduct );
			licenseDlg.ShowDialog( );
			this.UpdateLicenseStatus( false );
			this.UpdateDisplay( );
		}

		private void trialLicenseToolStripMenuItem_Click( object sender, EventArgs e )
		{
			LicenseDialog licenseDlg = new LicenseDialog( );
			licenseDlg.SetProductName( "" );
			licenseDlg.SetLicense( licenseTrial );
			licenseDlg.ShowDialog( );
			this.UpdateLicenseStatus( false );
			this.UpdateDisplay( );
		}

		/// <summary>
		/// Opens the site in the default browser; on failure the address is shown so it can be
		/// typed in by hand.
		/// </summary>
		private void visitWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string visitURLString = "http://www.imaging-vendor.example";
			try
			{
				System.Diagnostics.Process.Start( visitURLString );
			}
			catch( System.Exception exc )
			{
				MessageBox.Show
					(
					  this
					, exc.Message + "\r\nPlease visit" + visitURLString + " with your browser."
					, "Browser error"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error
				);
			}

		}

		private void contactSupportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string visitURLString = "http://support.imaging-vendor.example/";
			try
			{
				System.Diagnostics.Process.Start( visitURLString );
			}
			catch( System.Exception exc )
			{
				MessageBox.Show
					(
					  this
					, exc.Message + "\r\nPlease visit" + visitURLString + " with your browser."
					, "Browser error"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error
				);
			}

		}

		#region SORTERS


		/// <summary>
		/// Comparisons for Array.Sort: folders by name, files by creation time or by name, with
		/// culture-sensitive string ordering.
		/// </summary>
		private static int CompareDirectoryInfo( DirectoryInfo x, DirectoryInfo y )
		{
			return x.Name.CompareTo( y.Name );
		}
		private static int CompareFileInfoCreationTime( FileInfo x, FileInfo y )
		{
			return x.CreationTime.CompareTo( y.CreationTime );
		}
		private static int CompareFileInfoFileName( FileInfo x, FileInfo y )
		{
			return x.Name.CompareTo( y.Name );
		}
		#endregion

		/// <summary>
		/// Counts all files of any type, recursing when asked, as the total for the scan progress
		/// bar; a folder that can't be read adds nothing instead of stopping the count.
		/// </summary>
		private int GetNumberFiles( string rootFolderName, bool includeSubFolders )
		{
			int n = 0;
			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo( rootFolderName );
				FileInfo[] subFileNameFileInfos = dirInfo.GetFiles( );
				n = subFileNameFileInfos.GetLength( 0 );
				if( includeSubFolders == true )
				{
					DirectoryInfo[] subFolderDirInfos = dirInfo.GetDirectories( );
					foreach( DirectoryInfo directoryInfo in subFolderDirInfos )
					{
						n += GetNumberFiles( directoryInfo.FullName, includeSubFolders );
					}
				}
			}
			catch( System.Exception )
			{
			}
			return n;
		}

		/// <summary>
		/// Asks a running thumbnail worker to stop without waiting for it, then rebuilds the root
		/// node, the file list and the tree from scratch on the UI thread. The new tree has no
		/// checks, so the checked files are gathered again as after a check change.
		/// </summary>
		private void RefreshFileTree( )
		{
			backgroundWorkerGetFiles.CancelAsync( );

			DirectoryInfo dirInfo = new DirectoryInfo( theProject.Setup.SourceFolder );

			rootNode = new CameraFile( dirInfo.FullName, dirInfo.Name, null, true );
			theFileList = new ArrayList( );
			rootNode.ReferenceIndex = theFileList.Add( rootNode );
			rootNode.FolderCount = 1;
			delayDoEvents = 2 * fTimer.Interval;

			numberFilesClassified = 0;
			numberFilesToClassify = GetNumberFiles( rootNode.FullName, theProject.Setup.IncludeSubFolders );
			if( numberFilesToClassify <= 0 )
			{
				numberFilesToClassify = 1;
			}

			this.triStateTreeViewInput.Nodes.Clear( );
			TreeNode rootTreeNode = new TreeNode( theProject.Setup.SourceFolder );
			rootTreeNode.Tag = rootNode;
			this.triStateTreeViewInput.Nodes.Add( rootTreeNode );
			LoadFolderNodes( rootNode.FullName, rootTreeNode, theProject.Setup.IncludeSubFolders, theProject.Setup.FileExtension );

			this.statusStripProgressBarMain.Value = 0;

			UpdateDisplay( );
		}

		/// <summary>
		/// Recursive scan of one folder: sorted subfolders go in first and their counts roll up
		/// into the parent, then matching files are added in date or name order and each gets
		/// interleave data from the folder's log or a fresh one. Any exception ends the scan of
		/// that folder quietly, leaving a partial tree.
		/// </summary>
		public void LoadFolderNodes( string folderName, TreeNode parentTreeNode, bool includeSubFolders, string fileExtensionRequested )
		{
			CameraFile folderNode = ( CameraFile )parentTreeNode.Tag;
			try
			{
				CameraFile newNode;
				DirectoryInfo dirInfo = new DirectoryInfo( folderName );
				DirectoryInfo[] subFolderDirInfos = dirInfo.GetDirectories( );
				Array.Sort( subFolderDirInfos, CompareDirectoryInfo );

				TreeNode treeNode;
				if( includeSubFolders == true )
				{
					foreach( DirectoryInfo directoryInfo in subFolderDirInfos )
					{
						folderNode.FolderCount++;

						treeNode = new TreeNode( directoryInfo.Name );
						newNode = new CameraFile( directoryInfo.FullName, directoryInfo.Name, null, true );
						newNode.ReferenceIndex = theFileList.Add( newNode );
						newNode.parent = folderNode;
						newNode.treeNode = treeNode;
						treeNode.Tag = newNode;

						if( includeSubFolders == true )
						{
							LoadFolderNodes( directoryInfo.FullName, treeNode, true, fileExtensionRequested );
							folderNode.FolderCount += newNode.FolderCount;
							folderNode.FileCount += newNode.FileCount;
						}
						parentTreeNode.Nodes.Add( treeNode );
					}
				}

				FileInfo[] subFileNameFileInfos = dirInfo.GetFiles( );
				if( theProject.Setup.SortByDateTime == true )
				{
					Array.Sort( subFileNameFileInfos, CompareFileInfoCreationTime );
				}
				else
				{
					Array.Sort( subFileNameFileInfos, CompareFileInfoFileName );
				}

				// Where the search for this folder's files in theFileList starts when log entries
				// are matched to nodes.
				int firstIndex = Math.Max( theFileList.Count - 1, 0 );
				foreach( FileInfo file in subFileNameFileInfos )
				{
					// Progress counts every file seen, matching or not: 50 of 200 files gives 25.
					this.statusStripProgressBarMain.Value = ( numberFilesClassified++ * 100 ) / numberFilesToClassify;

					if( fileExtensionRequested != null && ( string.Compare( fileExtensionRequested, file.Extension, true ) == 0 ) )
					{
						folderNode.FileCount++;
						treeNode = new TreeNode( file.Name );

						newNode = new CameraFile( file.FullName, file.Name, null, false );
						newNode.ReferenceIndex = theFileList.Add( newNode );
						newNode.parent = folderNode;
						// Keeps the earlier of the write and creation times; this date is stamped
						// on the copy during resequencing.
						if( file.LastWriteTime < file.CreationTime )
						{
							newNode.date = file.LastWriteTime;
						}
						else
						{
							newNode.date = file.CreationTime;
						}
						newNode.treeNode = treeNode;
						treeNode.Tag = newNode;
						parentTreeNode.Nodes.Add( treeNode );
					}
					else
					{
						// A folder's ImageLog.xml becomes its log and sets its interleave maximum;
						// a log that fails to load is ignored. Any other file type is added to the
						// options' type list so the combo can offer it.
						if( string.Compare( file.Name, "ImageLog.xml", true ) == 0 )
						{
							try
							{
								folderNode.folderLog = ImageLog.LoadImageLog( file.FullName );
								folderNode.MaxInterleave = folderNode.folderLog.maxInterleave;
							}
							catch
							{
							}
						}
						else
						{
							opts.mainOpts.AddFileType( file.Extension );
						}
					}
				}

				// Log entries are matched by full path, without regard to case; the cursor moves
				// forward while entries follow file order, and an entry with no match sends it
				// back to firstIndex for the next entry.
				if( folderNode.folderLog != null )
				{
					int j = firstIndex;
					foreach( ImageInfo info in folderNode.folderLog.list )
					{
						bool found = false;
						newNode = (CameraFile)theFileList[ j ];
						while( found == false && j < theFileList.Count )
						{
							newNode = (CameraFile)theFileList[ j ];
							found = string.Compare( folderNode.FullName + Path.DirectorySeparatorChar + info.fileName, newNode.FullName, true ) == 0;
							if( found == false )
							{
								j++;
							}
						}
						if( found == true )
						{
							newNode.imageInfo = info;
						}
						else
						{
							j = firstIndex;
						}
					}
				}
				else
				{
					// Without a log, a new one is made for every node whose parent is this folder,
					// numbered from 1 in list order, all in interleave group 1.
					folderNode.folderLog = new ImageLog( folderNode.Name );
					int i = 1;
					foreach( CameraFile node in theFileList )
					{
						if( node.parent == folderNode )
						{
							ImageInfo info = new ImageInfo();
							info.fileName = node.Name;
							info.InterleaveIndex = 1;
							info.ImageNumber = i++;
							folderNode.folderLog.list.Add( info );
							node.imageInfo = info;
							node.loaded = true;
						}
					}
				}

				// now pick up images that didn't get logged
				int time = 0;
				foreach( CameraFile node in theFileList )
				{
					if( node.imageInfo != null )
					{
						time = node.imageInfo.ImageNumber;
					}
					if( node.imageInfo == null && node.IsFolder == false && node.parent == folderNode )
					{
						ImageInfo info = new ImageInfo( );

						info.Av = "";
						info.Tv = "";
						info.fileName = node.Name;
						info.InterleaveIndex = 1;
						info.ImageNumber = ++time;

						folderNode.folderLog.list.Add( info );
						node.imageInfo = info;
						node.loaded = true;
					}
				}
			}
			catch( System.Exception )
			{
			}
		}

		/// <summary>
		/// True when the folder is neither the source folder nor any folder below it.
		/// </summary>
		private bool FolderIsOutsideSourcePath( string testFolderName )
		{
			return !RootPathContainsPath( theProject.Setup.SourceFolder, testFolderName );
		}

		/// <summary>
		/// Walks the whole folder tree under rootPath and compares each full path to testPath
		/// without regard to case; folders that can't be read are skipped. A test path of the
		/// root's child b inside a is found when the recursion reaches b.
		/// </summary>
		private bool RootPathContainsPath( string rootPath, string testPath )
		{
			bool rc = false;

			if( string.Compare( rootPath, testPath, true ) == 0 )
			{
				rc = true;
			}
			else
			{
				try
				{
					DirectoryInfo dirInfo = new DirectoryInfo( rootPath );
					DirectoryInfo[] subFolderDirInfos = dirInfo.GetDirectories( );
					foreach( DirectoryInfo directoryInfo in subFolderDirInfos )
					{
						if( rc == false )
						{
							rc = RootPathContainsPath( directoryInfo.FullName, testPath );
						}
					}
				}
				catch
				{
				}
			}
			return rc;
		}

		/// <summary>
		/// Only a selected file can be deleted, and only after a Yes; the deletion can't be undone
		/// and is followed by a full rescan.
		/// </summary>
		private void DeleteSelection()
		{
			if( selectedNode.IsFolder == false )
			{
				StringBuilder sb = new StringBuilder( );
				sb.AppendLine( string.Format( "Delete {0}?", selectedNode.FullName ) );
				sb.AppendLine( "WARNING! This action is not reversable!" );
				DialogResult r = MessageBox.Show( sb.ToString( ), "Confirm file/folder Delete", MessageBoxButtons.YesNo );
				if( r == DialogResult.Yes )
				{
					File.Delete( selectedNode.FullName );
					RefreshFileTree( );
				}
			}
		}

		/// <summary>
		/// For a folder, the files directly in it, in list order, get interleave indexes that cycle from 1
		/// to the maximum (3 gives 1, 2, 3, 1, 2 ...), and the folder log and node keep the new
		/// maximum. For a file, the value becomes its own index.
		/// </summary>
		private void SetTreeViewImageInterleaveOrMaximum( int maxInterleave )
		{
			if( selectedNode != null )
			{
				if( selectedNode.IsFolder == true )
				{
					int interleaveIndex = 1;
					foreach( CameraFile node in theFileList )
					{
						if( node.parent == selectedNode && node.IsFolder == false )
						{
							node.imageInfo.InterleaveIndex = interleaveIndex++;
							if( interleaveIndex > maxInterleave )
							{
								interleaveIndex = 1;
							}
						}
					}
					selectedNode.folderLog.maxInterleave = maxInterleave;
					selectedNode.MaxInterleave = maxInterleave;
					imageDisplayArea.Invalidate( );
					this.UpdateDisplay( );
				}
				else
				{
					selectedNode.imageInfo.InterleaveIndex = maxInterleave;
					imageDisplayArea.Invalidate( );
				}
			}
		}

		/// <summary>
		/// Sets the check state on the 1st file, then every interval-th one after it: with an
		/// interval of 3, files 1, 4 and 7.
		/// </summary>
		private void SetTreeViewImageChecks( int interval, bool check )
		{
			CameraFile startNode = selectedNode;
			if( startNode != null )
			{
				// For a folder, every file at any depth below it takes part, in list order.
				if( startNode.IsFolder == true )
				{
					int count = 1;
					foreach( CameraFile node in theFileList )
					{
						if( node.IsFolder == false )
						{
							bool isInFolder = false;
							for( CameraFile ancestor = node.parent; !isInFolder && ancestor != null; ancestor = ancestor.parent )
							{
								isInFolder = ancestor == startNode;
							}
							if( isInFolder )
							{
								if( count == 1 )
								{
									triStateTreeViewInput.SetCheckState( node.treeNode, check ? TriStateTreeView.CheckState.Checked : TriStateTreeView.CheckState.Unchecked );
								}
								count++;
								if( count > interval )
								{
									count = 1;
								}
							}
						}
					}
				}
				else
				{
					bool inRange = false;
					int count = 1;
					foreach( CameraFile node in theFileList )
					{
						// For a file, the run starts at the selected file and goes on only while
						// the following nodes share its parent, ending at the first node from
						// another folder.
						inRange = ( inRange || node == startNode ) && node.parent == startNode.parent;
						if( inRange )
						{
							if( count == 1 )
							{
								triStateTreeViewInput.SetCheckState( node.treeNode, check ? TriStateTreeView.CheckState.Checked : TriStateTreeView.CheckState.Unchecked );
							}
							count++;
							if( count > interval )
							{
								count = 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a 0..1 position onto checkedIndexes; with 11 entries, 0.5 picks entry 5. During
		/// deinterleaved preview it scans forward, wrapping, at most once round the list for a file
		/// in the chosen group, and if none exists the preview is blanked. Exceptions are
		/// swallowed.
		/// </summary>
		private double DisplayChangedImageFrame( double position )
		{
			double result = position;
			int listIndex = -1;
			int fileIndex = -1;
			if( checkedIndexes.Count > 0 )
			{
				try
				{
					bool found = true;
					listIndex = ( int )( position * ( checkedIndexes.Count - 1 ) );
					if( theProject.Setup.DeinterleavePreview )
					{
						found = false;
						int count = checkedIndexes.Count;
						for( int i = 0; !found && i < count; i++ )
						{
							fileIndex = ( int )checkedIndexes[ listIndex ];
							CameraFile node = ( CameraFile )theFileList[ fileIndex ];
							if( node.imageInfo.InterleaveIndex == theProject.Setup.InterleaveIndexPreview )
							{
								found = true;
							}
							else
							{
								listIndex++;
								if( listIndex >= count )
								{
									listIndex = 0;
								}
							}
						}
					}
					if( found )
					{
						fileIndex = ( int )checkedIndexes[ listIndex ];
						if( fileIndex >= 0 && fileIndex < theFileList.Count )
						{
							previewNode = ( CameraFile )theFileList[ fileIndex ];
						}
					}
					else
					{
						previewNode = null;
					}
					imageDisplayArea.Invalidate( );
					if( checkedIndexes.Count > 0 )
					{
						result = ( listIndex + 1d ) / ( checkedIndexes.Count - 1 );
					}
				}
				catch( Exception )
				{
				}
			}
			return result;
		}

		/// <summary>
		/// Clears to the background when there is no preview or no thumbnail. In graph mode the log
		/// chart is drawn, marking the preview's image number. Otherwise the thumbnail is scaled to
		/// fit and centred: a 3000x2000 image in a 392x289 panel scales by about 0.131 and is drawn
		/// 392 wide, about 14 pixels from the top.
		/// </summary>
		private void PaintImageDisplayArea( object sender, PaintEventArgs e )
		{
			HistogramPanel panel = ( HistogramPanel )sender;
			Graphics g = e.Graphics;
			CameraFile node = previewNode;
			if( node == null || node.BmThumb == null )
			{
				g.Clear( panel.BackColor );
				return;
			}

			if( node.imageInfo != null )
			{
				labelPreviewName.Text = node.imageInfo.NameString( ) + ", " + node.imageInfo.timeShutterReleaseSent.ToString( "G" );
				labelPreviewSettings.Text = node.imageInfo.SettingString( ) + string.Format( " ({0}x{1})", node.imageSize.Width, node.imageSize.Height );
			}
			else
			{
				labelPreviewName.Text = "...";
				labelPreviewSettings.Text = "...";
			}

			Bitmap bitmap = node.BmThumb;
			if( bitmap != null )
			{
				float panelWidth = panel.Width;
				float panelHeight = panel.Height;
				if( checkBoxGraph.Checked )
				{
					g.Clear( Color.AliceBlue );
					ImageLog.Draw( imageLog, previewNode.imageInfo.ImageNumber, g, 0, 0, panel.Width, panel.Height );
					return;
				}

				float imageWidth = bitmap.Width;
				float imageHeight = bitmap.Height;
				float scale = Math.Min( panelWidth / imageWidth, panelHeight / imageHeight );
				if( scale <= 0f )
				{
					return;
				}
				float left = ( panelWidth - imageWidth * scale ) / 2f;
				float top = ( panelHeight - imageHeight * scale ) / 2f;
				g.DrawImage( bitmap, left, top, imageWidth * scale, imageHeight * scale );
			}
		}

		/// <summary>
		/// If a run is still busy it is asked to stop, and the check refresh is tried again on the
		/// next timer tick, until a new run starts.
		/// </summary>
		private void BackgroundWorkerGetFiles( )
		{
			if( backgroundWorkerGetFiles.IsBusy )
			{
				backgroundWorkerGetFiles.CancelAsync( );
				delayDoEvents = fTimer.Interval;
				return;
			}

			backgroundWorkerGetFiles.RunWorkerAsync( );
		}

		/// <summary>
		/// Runs off the UI thread: makes missing thumbnails for the checked files and adds each
		/// one's list position to a fresh checkedIndexes, so playback sees the list grow. Progress
		/// divides files by all checked nodes, folders included, so 8 files among 10 nodes end at
		/// 80 before the final 100.
		/// </summary>
		private void BackgroundWorkerGetFilesDoWork( object sender, DoWorkEventArgs e )
		{
			BackgroundWorker w = sender as BackgroundWorker;

			int itemCount = 0;

			int totalItems = nodesChecked.Count;

			checkedIndexes = new ArrayList( );

			bool rawFile = ( 0 == String.Compare( ".crw", theProject.Setup.FileExtension, true ) ) || ( 0 == String.Compare( ".cr2", theProject.Setup.FileExtension, true ) );
			foreach( CameraFile node in nodesChecked )
			{
				if( node.IsFolder == false )
				{
					itemCount = itemCount + 1;
					if( node.BmThumb == null )
					{
						node.GenerateThumbnail( cameraController, rawFile );
					}
					checkedIndexes.Add( node.ReferenceIndex );

					w.ReportProgress( System.Convert.ToInt32( itemCount * ( 100d / totalItems ) ) );
					if( w.CancellationPending )
					{
						e.Cancel = true;
						return;
					}
				}
			}

			w.ReportProgress( 100 );

		}

		/// <summary>
		/// On an error only the message is shown; otherwise the progress bar is reset, an open
		/// dialog is closed unless a resequence run still owns it, and a pending close is finished.
		/// </summary>
		private void BackgroundWorkerGetFilesRunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			if( e.Error != null )
			{
				MessageBox.Show( e.Error.Message );
				return;
			}

			statusStripProgressBarMain.Value = 0;
			if( dlg != null && !backgroundWorkerResequence.IsBusy )
			{
				dlg.Close( );
			}

			if( requestTerminating == true )
			{
				this.SaveWindowState( true );
			}

			this.UpdateDisplay( );
		}

		/// <summary>
		/// Percentages the bar refuses are ignored.
		/// </summary>
		private void BackgroundWorkerGetFilesProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			try
			{
				statusStripProgressBarMain.Value = e.ProgressPercentage;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts a resequence run, or asks a running one to stop.
		/// </summary>
		private void BackgroundWorkerResequence( )
		{
			if( backgroundWorkerResequence.IsBusy )
			{
				backgroundWorkerResequence.CancelAsync( );
				return;
			}

			backgroundWorkerResequence.RunWorkerAsync( );

		}

		/// <summary>
		/// Copies each checked file to a numbered name and writes an image log for every output
		/// folder used. Without a destination folder the output goes to a sibling folder named
		/// after the source with "-Resequenced" added; with CreateOutputRootNodeSubfolder it goes
		/// to a subfolder named after the root with "_Resequenced". Errors end the run through
		/// Cancel, with the message kept in resequenceError.
		/// </summary>
		private void BackgroundWorkerResequenceDoWork( object sender, DoWorkEventArgs e )
		{
			resequenceError = "";
			BackgroundWorker w = sender as BackgroundWorker;

			int itemCount = 0;

			int totalItems = nodesChecked.Count;

			// One log per interleave group; the interleave spinner allows at most
			// MAX_DEINTERLEAVE_COUNT groups.
			ImageLog[] imageLogs = new ImageLog[ Setup.MAX_DEINTERLEAVE_COUNT ]; // Enough for every possible folder
			for( int i = 0 ; i < Setup.MAX_DEINTERLEAVE_COUNT ; i++ )
			{
				imageLogs[ i ] = new ImageLog( );
			}

			string formattedSequenceNumber;
			string destFolderName = theProject.Setup.DestFolder;
			if( ( destFolderName == null ) || ( destFolderName.Length <= 0 ) )
			{
				if( Directory.Exists( theProject.Setup.SourceFolder ) )
				{
					DirectoryInfo sourceFolderDirectory = new DirectoryInfo( theProject.Setup.SourceFolder );
					DirectoryInfo parentFolderDirectory = sourceFolderDirectory.Parent;
					destFolderName = parentFolderDirectory.FullName + @"\" + sourceFolderDirectory.Name + "-Resequenced";
				}
			}
			else if( theProject.Setup.CreateOutputRootNodeSubfolder == true )
			{
				destFolderName = destFolderName + @"\" + rootNode.Name + "_Resequenced";
			}

			string prefixStr = theProject.Setup.FilePrefix;
			int filenameDigits = theProject.Setup.NumberDigits;
	
			// Prefix plus a zero-padded number: prefix "IMG_", 4 digits and number 7 give
			// "IMG_0007", and the file extension is appended later.
			string formatEntryNumber = prefixStr + "{0:d" + filenameDigits + "}";

			ArrayList deinterleaveFolderNames = theProject.Setup.DeinterleaveFolderNames;

			int[] startingImageNumbers = theProject.Setup.DeinterleaveStartingImageNumbers;
			// With ResetStartingNumbers, every group's counter starts again at 1.
			if( theProject.Setup.ResetStartingNumbers == true )
			{
				for( int i=0; i<startingImageNumbers.Length; i++ )
				{
					startingImageNumbers[ i ] = 1;
				}
			}

			try
			{
				if( !Directory.Exists( destFolderName ) )
				{
					Directory.CreateDirectory( destFolderName );
				}

				int imageNumberForFolder;
				DateTime firstImageTimestamp;
				foreach( CameraFile node in nodesChecked )
				{
					if( node.IsFolder == false )
					{
						itemCount++;

						// Shows the file being copied in the preview; the repaint is asked of the
						// window's own thread, since Mono's X11 calls are not safe from this one.
						previewNode = node;
						imageDisplayArea.BeginInvoke( new MethodInvoker( imageDisplayArea.Invalidate ) );

						ImageInfo imageInfoClone = ( ImageInfo )node.imageInfo.Clone();

						if( theProject.Setup.DeinterleaveOutput == true )
						{
							// Group n goes to the nth deinterleave folder name and counter; each
							// group's counter moves on by one per file copied into it.
							int folderIndex = node.imageInfo.InterleaveIndex - 1;
							imageNumberForFolder = startingImageNumbers[ folderIndex ];
							formattedSequenceNumber = String.Format( formatEntryNumber, imageNumberForFolder );
							string fileNameFolderEntry = ( string )deinterleaveFolderNames[ folderIndex ];
							string newDestFolderName = destFolderName + @"\" + fileNameFolderEntry;
							string newFileName = string.Format( "{0}\\{1}{2}", newDestFolderName, formattedSequenceNumber, theProject.Setup.FileExtension );
							try
							{
								File.Copy( node.FullName, newFileName, theProject.Setup.OverwriteExistingOutputFiles );
							}
							catch( DirectoryNotFoundException )
							{
								// The group folder is created only when the first copy into it
								// fails for lack of it, and the copy is then retried.
								Directory.CreateDirectory( newDestFolderName );
								File.Copy( node.FullName, newFileName, theProject.Setup.OverwriteExistingOutputFiles );
							}
							// The copy takes the source's date for all three timestamps; failures
							// here are ignored.
							try
							{
								firstImageTimestamp = node.date;
								File.SetCreationTime( newFileName, firstImageTimestamp );
								File.SetLastWriteTime( newFileName, firstImageTimestamp );
								File.SetLastAccessTime( newFileName, firstImageTimestamp );
							}
							catch
							{
							}
							imageInfoClone.fileName = string.Format( "{0}{1}", formattedSequenceNumber, theProject.Setup.FileExtension );
							// Each output folder holds a single group, so its log entries are all
							// in group 1.
							imageInfoClone.InterleaveIndex = 1;
							imageInfoClone.ImageNumber = imageNumberForFolder;

							imageLogs[ folderIndex ].list.Add( imageInfoClone );
							startingImageNumbers[ folderIndex ] = imageNumberForFolder + 1;
						}
						else
						{
							// Without deinterleaving, files are numbered by their position among
							// the checked files, and the one log records the highest group seen.
							imageNumberForFolder = itemCount;
							formattedSequenceNumber = String.Format( formatEntryNumber, imageNumberForFolder );
							string newFileName = string.Format( "{0}\\{1}{2}", destFolderName, formattedSequenceNumber, theProject.Setup.FileExtension );

							File.Copy( node.FullName, newFileName, theProject.Setup.OverwriteExistingOutputFiles );
							try
							{
								firstImageTimestamp = node.date;
								File.SetCreationTime( newFileName, firstImageTimestamp );
								File.SetLastWriteTime( newFileName, firstImageTimestamp );
								File.SetLastAccessTime( newFileName, firstImageTimestamp );
							}
							catch
							{
							}

							imageInfoClone.fileName = string.Format( "{0}{1}", formattedSequenceNumber, theProject.Setup.FileExtension );
							imageInfoClone.ImageNumber = imageNumberForFolder;
							
							imageLogs[ 0 ].list.Add( imageInfoClone );

							imageLogs[ 0 ].maxInterleave = Math.Max( imageLogs[ 0 ].maxInterleave, node.imageInfo.InterleaveIndex );
						}

						w.ReportProgress( System.Convert.ToInt32( itemCount * ( 100d / totalItems ) ) );
						if( w.CancellationPending )
						{
							e.Cancel = true;
							return;
						}

                    }
                }
			}
			catch( System.Exception exc )
			{
				resequenceError = exc.Message;
				e.Cancel = true;
			}
			finally
			{
				// Runs even after an error or cancel, so every non-empty log is written, in its
				// group's folder or in the output root.
				for( int i = 0 ; i < Setup.MAX_DEINTERLEAVE_COUNT ; i++ )
				{
					ImageLog log = imageLogs[ i ];
					if( log.list.Count > 0 )
					{
						string logFileName;
						if( theProject.Setup.DeinterleaveOutput == true )
						{
							logFileName = string.Format( "{0}\\{1}\\ImageLog.xml", destFolderName, ( string )deinterleaveFolderNames[ i ] );
						}
						else
						{
							logFileName = string.Format( "{0}\\ImageLog.xml", destFolderName );
						}
						log.SaveImageLog( logFileName );
                    }
                }
			}

			w.ReportProgress( 100 );

		}


		/// <summary>
		/// Closes the progress dialog, finishes a pending close and refreshes the display before
		/// any messages. Cancelled covers both a user cancel and a caught exception;
		/// resequenceError is empty for a user cancel.
		/// </summary>
		private void BackgroundWorkerResequenceRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			statusStripProgressBarMain.Value = 0;
			if( dlg != null )
			{
				dlg.Close( );
			}

			if( requestTerminating == true )
			{
				this.Close( );
			}


			this.UpdateDisplay( );

			if( e.Error != null )
			{
				MessageBox.Show( e.Error.Message );
				return;
			}

			if( e.Cancelled )
			{
				MessageBox.Show( this, resequenceError, "Resequence error" );
			}
		}

		private void BackgroundWorkerResequenceProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			try
			{
				statusStripProgressBarMain.Value = e.ProgressPercentage;
			}
			catch
			{
			}
		}

		#region TRIVIAL EVENT HANDLERS

		/// <summary>
		/// Ignored during UpdateDisplay. When not playing, the tree selection follows the preview,
		/// and that selection raises HandleAfterSelect.
		/// </summary>
		private void trackBarPreview_ValueChanged( object sender, EventArgs e )
		{
			if( updatingControls == false )
			{
				TrackBar tb = ( TrackBar )sender;
				this.DisplayChangedImageFrame( tb.Maximum > 0 ? (double)tb.Value / (double)tb.Maximum : 0d );
				if( playImages == false && previewNode != null )
				{
					TreeNode prevTreeNode = previewNode.treeNode;
					triStateTreeViewInput.Focus( );
					triStateTreeViewInput.SelectedNode = prevTreeNode;
				}
			}
		}

		private void buttonDelete_Click( object sender, EventArgs e )
		{
			DeleteSelection();
		}

		private void numericUpDownPreviewInterleaveIndex_ValueChanged(object sender, EventArgs e)
		{
			theProject.Setup.InterleaveIndexPreview = (int)numericUpDownPreviewInterleaveIndex.Value;
		}

		private void checkBoxDeinterleavePreview_CheckedChanged(object sender, EventArgs e)
		{
			theProject.Setup.DeinterleavePreview = checkBoxDeinterleavePreview.Checked;
			theProject.Setup.InterleaveIndexPreview = (int)numericUpDownPreviewInterleaveIndex.Value;
		}

		/// <summary>
		/// Restores the saved folder maximum or file index and then applies it as Set would,
		/// marking the project changed.
		/// </summary>
		private void buttonResetInterleave_Click(object sender, EventArgs e)
		{
			if( selectedNode != null )
			{
				if( selectedNode.IsFolder == true )
				{
					numericUpDownFolderInterleaveIndexMax.Value = selectedNode.folderLog.maxInterleaveSaved;
				}
				else
				{
					numericUpDownFolderInterleaveIndexMax.Value = selectedNode.imageInfo.interleaveIndexSaved;
				}
				SetTreeViewImageInterleaveOrMaximum( ( int )numericUpDownFolderInterleaveIndexMax.Value );

				theProject.changed = true;
			}
		}

		private void buttonCheck_Click(object sender, EventArgs e)
		{
			SetTreeViewImageChecks( ( int )numericUpDownCheckInterval.Value, true );
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			if( selectedNode != null )
			{
				SetTreeViewImageInterleaveOrMaximum( (int)numericUpDownFolderInterleaveIndexMax.Value );
			}
		}

		/// <summary>
		/// Refuses an output folder inside the source tree. Otherwise the worker starts and the
		/// modal dialog blocks until the run ends or the user closes the dialog; the stop request
		/// that follows ends a run that is still going.
		/// </summary>
		private void buttonDoit_Click( object sender, EventArgs e )
		{
			if( this.FolderIsOutsideSourcePath( theProject.Setup.DestFolder ) )
			{
				BackgroundWorkerResequence( );

				dlg = new ResequenceDialog( this );
				dlg.ShowDialog( );
				dlg = null;
				backgroundWorkerResequence.CancelAsync( );
				return;
			}
			else
			{
				MessageBox.Show( "Output folder cannot be a subfolder of input folder", "EvreTix Output" );
			}
		}

		private void buttonUncheck_Click(object sender, EventArgs e)
		{
			SetTreeViewImageChecks( ( int )numericUpDownCheckInterval.Value, false );
		}

		private void checkBoxDeinterleave_CheckedChanged(object sender, EventArgs e)
		{
			theProject.Setup.DeinterleaveOutput = checkBoxDeinterleave.Checked;
			theProject.changed = true;
		}
		#endregion

		#region TREEVIEW DRAGDROP
		/// <summary>
		/// Restarts the countdown at two timer intervals: with 33 ms ticks that is 66 ms, so the
		/// refresh follows two quiet ticks.
		/// </summary>
		private void HandleAfterCheck( object sender, TreeViewEventArgs e )
		{
			delayDoEvents = 2 * fTimer.Interval;
			theProject.changed = true;
		}

		#endregion TREEVIEW DRAGDROP

		private void checkBoxPlay_CheckedChanged(object sender, EventArgs e)
		{
			playImages = checkBoxPlay.Checked;
		}

		/// <summary>
		/// Repaints so the preview switches between the image and the graph.
		/// </summary>
		private void checkBoxGraph_CheckedChanged(object sender, EventArgs e)
		{
			imageDisplayArea.Invalidate( );
		}

		/// <summary>
		/// Changing the order rescans the tree so theFileList and the tree follow the new file
		/// order.
		/// </summary>
		private void checkBoxSortByDateTime_CheckedChanged(object sender, EventArgs e)
		{
			theProject.Setup.SortByDateTime = checkBoxSortByDateTime.Checked;
			theProject.changed = true;
			this.RefreshFileTree( );
		}
	}
}

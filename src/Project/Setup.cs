/*
 * Holds the settings for one deinterleave run. These are the source and destination folders,
 * whether to include subfolders, the file extension, name prefix and digit count, the preview
 * index, a folder name and starting number for each output, and the output and sort flags. The
 * constructor supplies defaults for up to MAX_DEINTERLEAVE_COUNT outputs. NumberDigits keeps its
 * value between 4 and 8, and Clone is shallow. SetupPanel edits the folder names, starting numbers
 * and three output flags in place on the same instance.
 */
using System;
using System.Collections;

namespace Project
{
	/// <summary>
	/// Setup defines the user settings required when running a deinterleave
	/// transform.
	/// </summary>
	[Serializable]
	public class Setup : ICloneable 
	{
		/// <summary>
		/// Upper bound on outputs. The constructor creates exactly this many default folder names
		/// and starting-number slots.
		/// </summary>
		public const int MAX_DEINTERLEAVE_COUNT = 32;
		private string m_sSourceFolder;
		private string m_sDestFolder;
		private bool   m_bIncludeSubFolders;
		private string m_sFileExtension;
		private int    m_iInterleaveIndexPreview;
		private int    m_iInterleaveIndexPreviewMax;
		private bool   m_bDeinterleavePreview;
		private string m_sFilePrefix;
		private int    m_iNumberDigits;

		private bool      m_bDeinterleaveOutput;
		[System.Xml.Serialization.XmlElement("String")]
		private ArrayList m_olDeinterleaveFolderNames;
		/// <summary>
		/// Sized to MAX_DEINTERLEAVE_COUNT by the constructor. Callers that write by position, such
		/// as SetupPanel's getter, must stay below its length.
		/// </summary>
		private int[]     m_iarrDeinterleaveStartingImageNumbers;

		private bool m_bCreateOutputRootNodeSubfolder;
		private bool m_bOverwriteExistingOutputFiles;
		private bool m_bResetStartingNumbers;
		private bool m_bSortByDateTime;

        public bool CreateOutputRootNodeSubfolder
        {
            set
            {
                m_bCreateOutputRootNodeSubfolder = value;
            } // CreateOutputRootNodeSubfolder
            get
            {
                return (m_bCreateOutputRootNodeSubfolder);
            } // CreateOutputRootNodeSubfolder
        } // CreateOutputRootNodeSubfolder{}
		
		public ArrayList DeinterleaveFolderNames
		{
			// Replaces the list reference, so its length may then differ from the starting-number
			// array.
			set
			{
				m_olDeinterleaveFolderNames = value;
			} // set DeinterleaveFolderNames()
			get
			{
				return (m_olDeinterleaveFolderNames);
			} // get DeinterleaveFolderNames()
		} // DeinterleaveFolderNames{}

		public int[] DeinterleaveStartingImageNumbers
		{
			// Assigning a new array replaces the reference. Its length then sets how many
			// positions SetupPanel may write.
			set
			{
				m_iarrDeinterleaveStartingImageNumbers= value;
			} // set DeinterleaveStartingImageNumbers()
			get
			{
				return (m_iarrDeinterleaveStartingImageNumbers);
			} // get DeinterleaveStartingImageNumbers()
		} // DeinterleaveStartingImageNumbers{}

		public bool DeinterleaveOutput
		{
			get
			{
				return (m_bDeinterleaveOutput);
			} // get DeinterleaveOutput
			set
			{
				m_bDeinterleaveOutput = value;
			} // set DeinterleaveOutput
		} // DeinterleaveOutput{}

        public bool DeinterleavePreview
        {
            set
            {
                m_bDeinterleavePreview = value;
            } // DeinterleavePreview
            get
            {
                return (m_bDeinterleavePreview);
            } // DeinterleavePreview
        } // DeinterleavePreview{}

		public string DestFolder
		{
			set
			{
				m_sDestFolder = value;
			} // set DestFolder()
			get
			{
				return (m_sDestFolder);
			} // get DestFolder()
		} // DestFolder{}

        public string FileExtension
        {
            set
            {
                m_sFileExtension = value;
            } // set FileExtension()
            get
            {
                return (m_sFileExtension);
            } // get FileExtension
        } // FileExtension{}

        public string FilePrefix
        {
            set
            {
                m_sFilePrefix = value;
            } // set FilePrefix()
            get
            {
                return (m_sFilePrefix);
            } // get FilePrefix
        } // FilePrefix{}

        public bool IncludeSubFolders
        {
            set
            {
                m_bIncludeSubFolders = value;
            } // IncludeSubFolders()
            get
            {
                return (m_bIncludeSubFolders);
            } // IncludeSubFolders()
        } // IncludeSubFolders{}

        /// <summary>
        /// InterleaveIndexPreview and InterleaveIndexPreviewMax both start at 1 and are stored
        /// exactly as given.
        /// </summary>
        public int InterleaveIndexPreview
        {
            set
            {
                m_iInterleaveIndexPreview = value;
            } // set InterleaveIndexPreview()
            get
            {
                return (m_iInterleaveIndexPreview);
            } // get InterleaveIndexPreview()
        } // InterleaveIndexPreview{}

        public int InterleaveIndexPreviewMax
        {
            set
            {
                m_iInterleaveIndexPreviewMax = value;
            } // set InterleaveIndexPreviewMax()
            get
            {
                return (m_iInterleaveIndexPreviewMax);
            } // get InterleaveIndexPreviewMax()
        } // InterleaveIndexPreviewMax{}

        public int NumberDigits
        {
            get
            {
                return (m_iNumberDigits);
            } // NumberDigits()
            set
            {
                // Clamped to 4..8 before storing: 3 becomes 4, 10 becomes 8, and 6 stays 6. The
                // constructor writes the field directly with 6.
                if (value > 8)
                {
                    value = 8;
                }
                else if (value < 4)
                {
                    value = 4;
                }
                m_iNumberDigits = value;
            } // NumberDigits()
        } // NumberDigits{}

        public bool OverwriteExistingOutputFiles
        {
            set
            {
                m_bOverwriteExistingOutputFiles = value;
            } // OverwriteExistingOutputFiles
            get
            {
                return (m_bOverwriteExistingOutputFiles);
            } // OverwriteExistingOutputFiles
        } // OverwriteExistingOutputFiles{}

        /// <summary>
        /// While this is true, SetupPanel disables editing of its starting-number list.
        /// </summary>
        public bool ResetStartingNumbers
        {
            set
            {
                m_bResetStartingNumbers = value;
            } // ResetStartingNumbers
            get
            {
                return (m_bResetStartingNumbers);
            } // ResetStartingNumbers
        } // ResetStartingNumbers{}

        public string SourceFolder
        {
            set
            {
                m_sSourceFolder = value;
            } // set SourceFolder()
            get
            {
                return (m_sSourceFolder);
            } // get SourceFolder()
        } // SourceFolder{}

        public bool SortByDateTime
        {
            set
            {
                m_bSortByDateTime = value;
            } // SortByDateTime
            get
            {
                return (m_bSortByDateTime);
            } // SortByDateTime
        } // SortByDateTime{}

		/// <summary>
		/// The defaults include subfolders, overwrite existing outputs, reset starting numbers and
		/// leave date sorting off.
		/// </summary>
		public Setup()
		{ // Default setup
			m_sSourceFolder = "";
			m_bIncludeSubFolders = true;
			m_sFileExtension = ".jpg";
			m_iInterleaveIndexPreview    = 1;
			m_iInterleaveIndexPreviewMax = 1;
			m_bDeinterleavePreview       = false;
			m_sDestFolder = "?";
			m_sFilePrefix = "Img_";
			m_iNumberDigits = 6;

			m_olDeinterleaveFolderNames = new ArrayList();
			m_iarrDeinterleaveStartingImageNumbers = new int[MAX_DEINTERLEAVE_COUNT];
			for (int i = 0; i < MAX_DEINTERLEAVE_COUNT; i++)
			{
				// The {0:d2} format pads to two digits, giving names Interleave01 to Interleave32,
				// each paired with starting number 1.
				m_olDeinterleaveFolderNames.Add(String.Format(@"Interleave{0:d2}", (i+1)));
				m_iarrDeinterleaveStartingImageNumbers[i] = 1;
			}

			m_bCreateOutputRootNodeSubfolder = false;
			m_bOverwriteExistingOutputFiles = true;
			m_bResetStartingNumbers = true;

			m_bSortByDateTime = false;
		} // Setup{}

		/// <summary>
		/// MemberwiseClone copies fields one by one. Strings, numbers and flags become independent,
		/// but the folder name list and starting-number array are shared. Editing them through the
		/// clone changes the original too.
		/// </summary>
		public object Clone()
		{
			return (MemberwiseClone());
		} // Clone()

		/// <summary>
		/// Shows only SourceFolder; the other settings are left out.
		/// </summary>
		public override string ToString()
		{
			return (String.Format(@"DataFolder = {0}", SourceFolder));
		} // ToString()

	} // Setup{}
} // namespace Project

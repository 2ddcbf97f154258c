/*
 * The options a user sets for the whole program, saved with Opts: preview frame rate, default
 * folders, start-up and file handling choices, the file types the scan has met and the recent
 * projects. The lists start empty, since the XML serializer adds loaded items to whatever the
 * constructor put there; the form and OptsLoad add the built-in file types at every start.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Options
{
	[Serializable]
	public class MainOptions : ICloneable
	{
		private int m_iPreviewFrameRate;
		private string m_sDefaultProjectFolder;
		private string m_sDefaultInputFolder;
		private string m_sDefaultOutputFolder;
		private bool m_bLoadMostRecentProject;
		private bool m_bAllowOverwrite;
		private bool m_bAllowDelete;
		private bool m_bTrialWasActivated;
		private bool m_bProductWasActivated;
		private ArrayList m_olFileTypes;
		private ArrayList m_olRecentProjects;

		/// <summary>
		/// Projects go to a folder under the user's home named after the program, input is read
		/// from the home's Pictures folder, and an empty output folder makes a run write beside
		/// the source.
		/// </summary>
		public MainOptions()
		{
			string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			m_iPreviewFrameRate = 30;
			m_sDefaultProjectFolder = Path.Combine(home, Assembly.GetExecutingAssembly().GetName().Name);
			m_sDefaultInputFolder = Path.Combine(home, "Pictures");
			m_sDefaultOutputFolder = "";
			m_bLoadMostRecentProject = false;
			m_bAllowOverwrite = false;
			m_bAllowDelete = false;
			m_olFileTypes = new ArrayList();
			m_olRecentProjects = new ArrayList();
		}

		/// <summary>
		/// Preview frames per second; the timer ticks every 1000 / PreviewFrameRate ms.
		/// </summary>
		public int PreviewFrameRate
		{
			get { return m_iPreviewFrameRate; }
			set { m_iPreviewFrameRate = value; }
		}

		public string DefaultProjectFolder
		{
			get { return m_sDefaultProjectFolder; }
			set { m_sDefaultProjectFolder = value; }
		}

		public string DefaultInputFolder
		{
			get { return m_sDefaultInputFolder; }
			set { m_sDefaultInputFolder = value; }
		}

		public string DefaultOutputFolder
		{
			get { return m_sDefaultOutputFolder; }
			set { m_sDefaultOutputFolder = value; }
		}

		public bool LoadMostRecentProject
		{
			get { return m_bLoadMostRecentProject; }
			set { m_bLoadMostRecentProject = value; }
		}

		/// <summary>
		/// A new project's setting for overwriting existing output files.
		/// </summary>
		public bool AllowOverwrite
		{
			get { return m_bAllowOverwrite; }
			set { m_bAllowOverwrite = value; }
		}

		/// <summary>
		/// Enables the Delete button.
		/// </summary>
		public bool AllowDelete
		{
			get { return m_bAllowDelete; }
			set { m_bAllowDelete = value; }
		}

		public bool TrialWasActivated
		{
			get { return m_bTrialWasActivated; }
			set { m_bTrialWasActivated = value; }
		}

		public bool ProductWasActivated
		{
			get { return m_bProductWasActivated; }
			set { m_bProductWasActivated = value; }
		}

		/// <summary>
		/// Extensions the file-type list offers, in the order they were added.
		/// </summary>
		[XmlArrayItem(typeof(string))]
		public ArrayList FileTypes
		{
			get { return m_olFileTypes; }
			set { m_olFileTypes = value; }
		}

		/// <summary>
		/// Project paths, most recent first.
		/// </summary>
		[XmlArrayItem(typeof(string))]
		public ArrayList RecentProjects
		{
			get { return m_olRecentProjects; }
			set { m_olRecentProjects = value; }
		}

		/// <summary>
		/// Adds an extension unless it is listed already, case ignored.
		/// </summary>
		public void AddFileType(string fileType)
		{
			if (IndexOf(m_olFileTypes, fileType) < 0)
			{
				m_olFileTypes.Add(fileType);
			}
		}

		/// <summary>
		/// Puts a project first in the recent list, removing its earlier place, case ignored.
		/// </summary>
		public void AddRecentProject(string pathName)
		{
			int index = IndexOf(m_olRecentProjects, pathName);
			if (index >= 0)
			{
				m_olRecentProjects.RemoveAt(index);
			}
			m_olRecentProjects.Insert(0, pathName);
		}

		public int NumberRecentProjects()
		{
			return m_olRecentProjects.Count;
		}

		/// <summary>
		/// The i-th most recent project, or an empty name when there are not that many.
		/// </summary>
		public string GetRecentProjectName(int i)
		{
			return (i < m_olRecentProjects.Count) ? (string)m_olRecentProjects[i] : "";
		}

		/// <summary>
		/// A copy whose lists are its own, so edits to it never reach this object.
		/// </summary>
		public object Clone()
		{
			MainOptions clone = (MainOptions)MemberwiseClone();
			clone.m_olFileTypes = new ArrayList(m_olFileTypes);
			clone.m_olRecentProjects = new ArrayList(m_olRecentProjects);
			return clone;
		}

		private static int IndexOf(ArrayList list, string name)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (string.Compare((string)list[i], name, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}
	}
}

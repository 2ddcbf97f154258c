/*
 * A project: the Setup of one resequencing job and the full names of the files checked in it,
 * kept in a project file. The file is the DataContractSerializer's XML of the project's fields:
 * objects are rebuilt field by field without running their constructors, so a Setup comes back
 * exactly as it was saved (the constructor's default folder names are not added to the loaded
 * ones). PathName and the changed flag belong to the open project and are not saved.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Project
{
	[Serializable]
	public class Proj
	{
		/// <summary>
		/// Extension of project files, with its dot; the form sets it.
		/// </summary>
		public static string extension = ".gbseqn";
		/// <summary>
		/// Folder of a new project's file; the form sets it from the options.
		/// </summary>
		public static string defaultFolder = "";

		private Setup m_setup;
		private ArrayList m_olCheckedFileNames;
		[NonSerialized]
		private string m_sPathName;
		[NonSerialized]
		public bool changed;

		/// <summary>
		/// A new, unchanged project with a default Setup, to be saved in the default folder.
		/// </summary>
		public Proj()
		{
			m_setup = new Setup();
			m_olCheckedFileNames = new ArrayList();
			m_sPathName = Path.Combine(defaultFolder, "Untitled" + extension);
			changed = false;
		}

		/// <summary>
		/// Filter of the open and save dialogs.
		/// </summary>
		public static string Filter
		{
			get { return String.Format("Project files (*{0})|*{0}|All files (*.*)|*.*", extension); }
		}

		public Setup Setup
		{
			get { return m_setup; }
			set { m_setup = value; }
		}

		/// <summary>
		/// Full names of the checked files, in tree order.
		/// </summary>
		public ArrayList CheckedFileNames
		{
			get { return m_olCheckedFileNames; }
			set { m_olCheckedFileNames = value; }
		}

		public string PathName
		{
			get { return m_sPathName; }
		}

		public string FileName
		{
			get { return Path.GetFileName(m_sPathName); }
		}

		/// <summary>
		/// Reads a project file; any error reaches the caller.
		/// </summary>
		public static Proj Open(string fileName)
		{
			Proj proj;
			using (FileStream fs = File.OpenRead(fileName))
			{
				proj = (Proj)new DataContractSerializer(typeof(Proj)).ReadObject(fs);
			}
			proj.m_sPathName = fileName;
			return proj;
		}

		/// <summary>
		/// Writes the project to fileName, or to its own PathName when fileName is empty; the
		/// project then has that PathName.
		/// </summary>
		public static void Save(Proj proj, string fileName)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				fileName = proj.m_sPathName;
			}
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				new DataContractSerializer(typeof(Proj)).WriteObject(writer, proj);
			}
			proj.m_sPathName = fileName;
		}

		public override string ToString()
		{
			return String.Format("Project = {0}{1}{2}{1}Checked files = {3}{1}", m_sPathName, Environment.NewLine, m_setup, m_olCheckedFileNames.Count);
		}
	}
}

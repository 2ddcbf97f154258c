/*
 * Holds the program's options as one XML-serializable object saved under the all-users application
 * data folder. The constructor sets the static folderPath and pathName as a side effect, so
 * OptsLoad, OptsSave and any Opts the serializer builds all use the same file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace Options
{
	[Serializable]
	public class Opts : ICloneable
	{
	
		[XmlIgnore]
		public static string folderPath;

		[XmlIgnore]
		public static string pathName;

		public DebugOptions debugOpts;

		public MainOptions mainOpts;

		[XmlIgnore]
		static public string xmlNameSpace = "http://www.photo-sequencer.example";

		// Initialize all options to their defaults;
		public Opts()
		{
			// Get paths
			string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			// option for allusers-specific location:
			pathName = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + assemblyName;

			// pathName is rebuilt from the folder on every construction, so an assembly named X
			// gives folder X under common application data and file X_Options.xml in it; a failed
			// directory creation is ignored.
			if (!Directory.Exists(pathName))
			{
				try
				{
					Directory.CreateDirectory(pathName);
				}
				catch (Exception )
				{
				}
			}
			folderPath = String.Copy(pathName);
			pathName = pathName + "\\" + assemblyName + "_Options.xml";

			debugOpts = new DebugOptions();
			mainOpts = new MainOptions();
		}

		public object Clone()
		{
			// Memberwise copy, then fresh clones of both option groups, so edits to the copy's
			// groups do not reach the original's.
			Opts clone = (Opts)this.MemberwiseClone();

			clone.debugOpts = (DebugOptions)debugOpts.Clone();
			clone.mainOpts = (MainOptions)mainOpts.Clone();
				
			return clone;
		}

		public static Opts OptsLoad()
		{
			// Initialize to default object.
			Opts loadObj = new Opts();
			
			// check if options file exists, if not just
			// return new default options object - don't waste the user's time reporting this!
			if (!File.Exists(pathName))
			{
				return loadObj;
			}
			FileStream fs = null;
			try
			{
				fs = File.OpenRead(pathName);
				XmlSerializer xs = new XmlSerializer(typeof(Opts), xmlNameSpace);
				loadObj = (Opts)xs.Deserialize(fs);
			}
			catch (System.Exception )
			{
				throw;
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}

			// Every successful load calls AddFileType for these extensions after deserializing; a
			// missing file returns defaults without these calls.
			loadObj.mainOpts.AddFileType(".jpg");
			loadObj.mainOpts.AddFileType(".cr2");
			loadObj.mainOpts.AddFileType(".crw");
			loadObj.mainOpts.AddFileType(".bmp");
			loadObj.mainOpts.AddFileType(".raw");
			loadObj.mainOpts.AddFileType(".gif");
			loadObj.mainOpts.AddFileType(".png");

			return loadObj;
		}

		

		// If false is returned, opts were not saved
		public bool OptsSave()
		{
			bool ret = false;
			
			try
			{
				// create file stream
				FileStream fs = File.Create(pathName);
				// create xml serializer
				XmlSerializer xs = new XmlSerializer(typeof(Opts), xmlNameSpace);
				xs.Serialize(fs, this);
				fs.Close();
				// Returns true after a successful write; any failure is rethrown rather than
				// returned as false.
				ret = true;
			}
			catch (System.Exception )
			{
				throw;
			}

			return ret;
			
		}

	}
}

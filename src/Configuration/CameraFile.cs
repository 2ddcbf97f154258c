/*
 * One node of the scanned source tree: a folder or a picture file. It carries the tree and list
 * links that MainForm sets during a scan, the folder's log and interleave maximum, and a file's
 * ImageInfo, thumbnail and picture size. GenerateThumbnail reads a file's exposure data and
 * thumbnail through the camera SDK, falls back to System.Drawing for a non-raw file the SDK can't
 * read, and puts the thumbnail's brightness and colour peaks into the file's ImageInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CameraInterop;
using SellaNo;

namespace Configuration
{
	public class CameraFile
	{
		/// <summary>
		/// Longest side of a thumbnail made with System.Drawing.
		/// </summary>
		private const int THUMBNAIL_SIZE = 160;

		private string m_sFullName;
		private string m_sName;
		private bool m_bIsFolder;

		public int FileCount;
		public int FolderCount;
		/// <summary>
		/// Position of this node in MainForm's theFileList.
		/// </summary>
		public int ReferenceIndex;
		public CameraFile parent;
		public TreeNode treeNode;
		public DateTime date;
		public bool loaded;
		/// <summary>
		/// Number of interleave groups of a folder; 1 until its log or Set changes it.
		/// </summary>
		public int MaxInterleave = 1;
		public ImageLog folderLog;
		public ImageInfo imageInfo;
		public Bitmap BmThumb;
		public Size imageSize;

		public CameraFile(string fullName, string name, CameraFile parentNode, bool isFolder)
		{
			m_sFullName = fullName;
			m_sName = name;
			parent = parentNode;
			m_bIsFolder = isFolder;
		}

		public string FullName
		{
			get { return m_sFullName; }
		}

		public string Name
		{
			get { return m_sName; }
		}

		public bool IsFolder
		{
			get { return m_bIsFolder; }
		}

		/// <summary>
		/// Does nothing for a folder. For a file, reads its exposure data and the SDK's thumbnail;
		/// a non-raw file takes its size, and its thumbnail when the SDK gave none, from
		/// System.Drawing. The thumbnail's mean brightness and level peaks then go into imageInfo.
		/// </summary>
		public void GenerateThumbnail(CameraController controller, bool rawFile)
		{
			if (IsFolder)
			{
				return;
			}
			controller.ReadCameraInfo(this);
			if (!rawFile)
			{
				using (Image picture = Image.FromFile(FullName))
				{
					imageSize = picture.Size;
					if (BmThumb == null)
					{
						double scale = Math.Min(1.0, (double)THUMBNAIL_SIZE / Math.Max(picture.Width, picture.Height));
						BmThumb = new Bitmap(picture, Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale)));
					}
				}
			}
			if (BmThumb != null && imageInfo != null)
			{
				HistogramModel histogram = new HistogramModel();
				histogram.ComputeFromBitmap(BmThumb);
				imageInfo.MeanLuminance = histogram.mean;
				imageInfo.MaxValue = histogram.maxLevel;
				imageInfo.MaxRed = histogram.maxRed;
				imageInfo.MaxGreen = histogram.maxGreen;
				imageInfo.MaxBlue = histogram.maxBlue;
			}
		}
	}
}

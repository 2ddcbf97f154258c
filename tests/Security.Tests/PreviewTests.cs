/*
 * Checks how camera settings and thumbnails are read from the picture files in the test data
 * folder, that a histogram clone is kept apart from its original, and what the main window shows
 * when a JPEG is selected. The File helper builds a CameraFile for a data file with a fresh
 * ImageInfo, and the readers fill that ImageInfo in. The last test scans a new folder through
 * FormDriver and selects the copied file in the tree. It then paints the preview panel into an
 * off-screen bitmap to read its pixels and the settings label.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CameraInterop;
using Configuration;
using SellaNo;
using Xunit;

namespace Security.Tests
{
	public class PreviewTests
	{
		static CameraFile File(string name)
		{
			// false marks a file; the folder case below passes true.
			CameraFile file = new CameraFile(FormDriver.Data(name), name, null, false);
			file.imageInfo = new ImageInfo();
			return file;
		}

		[Fact]
		public void ReadCameraInfoReadsEachSettingAndLeavesAMissingOneAsItWas()
		{
			CameraController controller = new CameraController();
			CameraFile shot = File("exif.jpg");
			controller.ReadCameraInfo(shot);
			Assert.Equal("1/250", shot.imageInfo.Tv);
			// 1/250 of a second is 0.004, compared to six decimal places because the value is a
			// double.
			Assert.Equal(0.004, shot.imageInfo.TvValue, 6);
			Assert.Equal("5.6", shot.imageInfo.Av);
			Assert.Equal("400", shot.imageInfo.ISO);
			Assert.Equal(400, shot.imageInfo.ISOValue);
			Assert.Equal("-2/3", shot.imageInfo.ExpComp);
			// The text -2/3 is also kept as a number, about -0.666667.
			Assert.Equal(-2.0 / 3.0, shot.imageInfo.ExpCompValue, 6);
			Assert.Equal("Auto", shot.imageInfo.WB);
			// The thumbnail of exif.jpg has a width divisible by four; portrait.jpg below checks a
			// width that is not, since 70 leaves 2.
			Assert.Equal(0, shot.BmThumb.Width % 4);
			// A thumbnail 70 pixels wide: its rows are packed, with no padding to a multiple of 4 bytes.
			CameraFile tall = File("portrait.jpg");
			controller.ReadCameraInfo(tall);
			Assert.Equal(new Size(70, 160), tall.BmThumb.Size);
			// One row near the bottom should be red on the left and blue on the right. These
			// colours only land where expected if each row starts right after the previous one.
			Assert.True(tall.BmThumb.GetPixel(5, 155).R > 200 && tall.BmThumb.GetPixel(64, 155).B > 200);

			CameraFile noIso = File("noiso.jpg");
			controller.ReadCameraInfo(noIso);
			Assert.Equal("1/60", noIso.imageInfo.Tv);
			Assert.Equal("8", noIso.imageInfo.Av);
			// With no ISO in the file, the text keeps ? while the number falls back to 100.
			Assert.Equal("?", noIso.imageInfo.ISO);
			Assert.Equal(100, noIso.imageInfo.ISOValue);
			Assert.Equal("Manual", noIso.imageInfo.WB);

			CameraFile picture = File("plain.png");
			controller.ReadCameraInfo(picture);
			// The PNG has no embedded thumbnail or camera settings, so nothing is read and Tv
			// keeps its starting ?.
			Assert.Null(picture.BmThumb);
			Assert.Equal("?", picture.imageInfo.Tv);
		}

		[Fact]
		public void GenerateThumbnailGivesThumbnailSizeAndPeaks()
		{
			CameraController controller = new CameraController();
			CameraFile shot = File("exif.jpg");
			shot.GenerateThumbnail(controller, false);
			// imageSize records the picture's dimensions, 64 by 48 for exif.jpg, the same numbers
			// the preview label shows in the last test.
			Assert.Equal(new Size(64, 48), shot.imageSize);
			Color top = shot.BmThumb.GetPixel(shot.BmThumb.Width / 2, 0);
			Assert.True(top.R > 200 && top.B < 80, top.ToString());
			Assert.InRange(shot.imageInfo.MaxRed, 240, 255);
			Assert.InRange(shot.imageInfo.MaxBlue, 180, 210);
			// Red peaks near full and blue around 200, and MaxValue equals the red peak, the
			// highest channel here.
			Assert.Equal(shot.imageInfo.MaxRed, shot.imageInfo.MaxValue);
			Assert.InRange(shot.imageInfo.MeanLuminance, 60, 200);

			CameraFile picture = File("plain.png");
			picture.GenerateThumbnail(controller, false);
			Assert.Equal(new Size(40, 30), picture.imageSize);
			// The plain PNG keeps its exact colour in the thumbnail, and its green of 0xc0 becomes
			// the green peak.
			Assert.Equal(Color.FromArgb(0x20, 0xc0, 0x40).ToArgb(), picture.BmThumb.GetPixel(5, 5).ToArgb());
			Assert.Equal(0xc0, picture.imageInfo.MaxGreen);

			CameraFile folder = new CameraFile(Path.GetDirectoryName(FormDriver.Data("plain.png")), "data", null, true);
			folder.GenerateThumbnail(controller, false);
			// A folder entry gets no thumbnail.
			Assert.Null(folder.BmThumb);
		}

		[Fact]
		public void AHistogramCloneLoadsWithoutChangingTheOriginal()
		{
			HistogramModel original = new HistogramModel();
			using (Bitmap red = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(red))
				{
					g.Clear(Color.Red);
				}
				original.ComputeFromBitmap(red);
			}
			HistogramModel clone = (HistogramModel)original.Clone();
			// A frame of 256 empty exposure entries is loaded into the clone. The original must
			// keep the 16 red pixels of its 4 by 4 bitmap in bin 255, so the clone's counts are
			// its own.
			CameraSdk.CameraApi.Frame frame = new CameraSdk.CameraApi.Frame { Frames = new CameraSdk.CameraApi.ExposureFrame[256] };
			clone.LoadFromData(frame);
			Assert.Equal(16ul, FormDriver.Get<ulong[]>(original, "redCounts")[255]);
		}

		[Fact]
		public void SelectingAJpegShowsItsThumbnailAndSettings()
		{
			string folder = FormDriver.NewFolder();
			// The copy, under a new name, is the only file in an empty folder, so the scan finds
			// just this one.
			System.IO.File.Copy(FormDriver.Data("exif.jpg"), Path.Combine(folder, "a.jpg"));
			using (MainForm form = FormDriver.Start())
			{
				FormDriver.Scan(form, folder);
				FormDriver.Tree(form).SelectedNode = FormDriver.Node(form, "a.jpg");
				Panel preview = FormDriver.Get<HistogramPanel>(form, "imageDisplayArea");
				using (Bitmap screen = new Bitmap(preview.Width, preview.Height))
				using (Graphics g = Graphics.FromImage(screen))
				{
					// The paint handler is called by hand with a Graphics over the off-screen
					// bitmap, so the test reads exactly what it draws.
					FormDriver.Call(form, "PaintImageDisplayArea", preview, new PaintEventArgs(g, preview.ClientRectangle));
					// Exposure settings of exif.jpg in the label's format, with the picture's size
					// at the end.
					Assert.Equal(" Tv 1/250\",  Av 5.6,  ISO 400, ExpComp -2/3,  (64x48)", FormDriver.Get<Label>(form, "labelPreviewSettings").Text);
					Color middle = screen.GetPixel(preview.Width / 2, preview.Height / 2);
					// The middle of the panel shows the picture, whose red is strong.
					Assert.True(middle.R > 100, middle.ToString());
				}
			}
		}
	}
}

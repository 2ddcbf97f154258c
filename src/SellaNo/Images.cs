/*
 * Records each shot of a sequence as an ImageInfo and keeps the whole run in an ImageLog that
 * round-trips through XML and can be charted. ImageInfo stores raw shutter, aperture and ISO
 * values with brightness and colour peaks, and works out stop values from them on every read
 * instead of storing them. LoadImageLog deserializes the list, then rebuilds the interleave state
 * that is not serialized, and Reset on each ImageInfo later restores it. Draw reads the same list
 * and paints four stacked bands as step lines, with one flat segment per image and a vertical
 * marker for the current position.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

namespace SellaNo
{
	/// <summary>
	/// Per-shot record; public fields and read/write properties are written to XML, while members
	/// marked XmlIgnore live only in memory and are defaulted or rebuilt after loading.
	/// </summary>
	[Serializable]
	public class ImageInfo : ICloneable
	{
		public string fileName;

		#region GBBaseLight.cs variables

		/// <summary>
		/// Raw values read for the shot; the stop properties below measure each one against the
		/// constructor defaults 0.01, 16 and 100, so a fresh record has every stop at zero.
		/// </summary>
		public double TvValue;
		public double AvValue;
		public double ISOValue;
		public double MeanLuminance;

		#endregion

		double scene;

		public double Scene
		{
			get { 
				// Luminance relative to 128, divided back by the exposure factor: MeanLuminance 64
				// with ExposureStop 1 gives 64 / 128 / 2 = 0.25.
				return MeanLuminance / 128.0 / Math.Pow(2,ExposureStop); 
			}
			set {scene = value;}
		}
		double tvStop;
		public double TvStop
		{
			get {
				// Doublings of TvValue above 0.01: TvValue 0.04 gives log2(4) = 2.
				return Math.Log(TvValue, 2.0) - Math.Log(0.01, 2.0);
			}
			set { tvStop = value; }
		}
		
		double avStop;
		public double AvStop
		{
			get {
				// Uses base square root of two, so each factor of about 1.41 in AvValue is one
				// stop; AvValue 8 gives 6 - 8 = -2 relative to 16.
				return Math.Log(AvValue, Math.Sqrt(2.0)) - Math.Log(16.0, Math.Sqrt(2.0));
			}
			set {avStop = value;}
		}
		
		double isoStop;
		public double ISOStop
		{
			get {
				return Math.Log(ISOValue, 2.0) - Math.Log(100.0, 2.0);
			}
			set {isoStop = value;}
		}
		
		double exposure;
		public double ExposureStop
		{
			get {
				// Aperture stops count against the other two, so TvValue 0.04, AvValue 8 and
				// ISOValue 400 give 2 - (-2) + 2 = 6.
				return TvStop - AvStop + ISOStop;
			}
			set {exposure = value;}
		}
		double sceneStop;
		public double SceneStop
		{
			get {
				// MeanLuminance 0 makes Scene 0, and its logarithm is negative infinity.
				return Math.Log(Scene, 2.0);
			}
			set {sceneStop = value;}
		}
		
		double ndFilter;
		public double NdFilter
		{
			get{return ndFilter;}
			set {ndFilter = value;}

		}
		
		double sunAngle;
		public double SunAngle
		{
			get {
				return sunAngle;
			}
			
			set {
				 sunAngle = value;
			}
		}

		// Returns the quoted title of the shutter speed
		string tv;
		public string Tv
		{
			get {return tv;}
			set {tv = value;}
		}
		
		string av;
		public string Av
		{
			get {return av;}
			set {av = value;}
		}
		
		string iso;
		public string ISO
		{
			get {return iso;}
			set {iso = value;}
		}

		string expComp;
		public string ExpComp
		{
			get {return expComp;}
			set {expComp = value;}
		}
		string wb;
		public string WB
		{
			get {return wb;}
			set {wb = value;}
		}
		double expCompValue;
		public double ExpCompValue
		{
			get {return expCompValue;}
			set {expCompValue = value;}
		}

		// Number remaining in an Intervalometer sequence.
		int imageNumber;
		public int ImageNumber
		{
			get {return imageNumber;}
			set {imageNumber = value;}
		}

		// Number remaining in an interleave sequence.
		int interleaveIndex;
		public int InterleaveIndex
		{
			get {return interleaveIndex;}
			set {interleaveIndex = value;}
		}

		// Time that image capture was initiated by the PC.
		[XmlElement("TimeShutterReleased")]
		public string TimeShutterReleased
		{
			// Only the time of day is written, so the date part of timeShutterReleaseSent is lost
			// on save.
			get {return timeShutterReleaseSent.ToString("HH:mm:ss");}
			set 
			{
				TimeSpan ts = TimeSpan.Parse(value);
				// TotalMilliseconds times 10000 is a tick count, so "14:30:05" becomes 14:30:05 on
				// the first day DateTime can hold; a string TimeSpan.Parse rejects throws and
				// fails the load.
				timeShutterReleaseSent = new DateTime((long)(ts.TotalMilliseconds * 10000.0));
			}
		}


		
		// The time of the start of image capture
		[XmlIgnore]
		public DateTime timeShutterReleaseSent = System.DateTime.Now;

		// When the image download was completed.
		[XmlIgnore]
		public DateTime timeDownloadCompleted = System.DateTime.Now;

		double maxValue;
		public double MaxValue
		{
			get {return maxValue;}
			set { maxValue = value;}
		}
		double maxRed;
		public double MaxRed
		{
			get {return maxRed;}
			set { maxRed = value;}
		}
		double maxGreen;
		public double MaxGreen
		{
			get {return maxGreen;}
			set { maxGreen = value;}
		}
		double maxBlue;
		public double MaxBlue
		{
			get {return maxBlue;}
			set { maxBlue= value;}
		}
		double time_Released_ms;
		public double Time_Released_ms
		{
			get {return time_Released_ms;}
			set {time_Released_ms = value;}
		}
		double capture_time_ms;
		public double Capture_time_ms
		{
			get {return capture_time_ms;}
			set {capture_time_ms = value;}
		}
		double timeLapse_Interval_ms;
		public double TimeLapse_Interval_ms
		{
			get {return timeLapse_Interval_ms;}
			set {timeLapse_Interval_ms = value;}
		}
		double download_Interval_ms;
		public double Download_Interval_ms
		{
			get {return download_Interval_ms;}
			set {download_Interval_ms = value;}
		}
		ulong freeMemory;
		public ulong FreeMemory
		{
			get {return freeMemory;}
			set {freeMemory = value;}
		}

		/// <summary>
		/// Interleave index as loaded from the log; Reset copies it back into interleaveIndex.
		/// </summary>
		[XmlIgnore]
		public int interleaveIndexSaved = 1;

		public ImageInfo()
		{
			fileName = "";
			interleaveIndex = 1;
			interleaveIndexSaved = 1;
			timeShutterReleaseSent = System.DateTime.Now;
			timeDownloadCompleted = System.DateTime.Now;

			Tv = "?";
			Av = "?";
			ISO = "?";
			ExpComp = "?";
			WB = "?";
			imageNumber = 0;

			// Ensure we do not have a divide by zero, but these values will be replaced when
			// information is read from image data.
			TvValue = 0.01;
			AvValue = 16.0;
			ISOValue = 100.0;
			ExpCompValue = 0.0;
			MeanLuminance = 0.0;

			MaxValue = 0.0;
			MaxRed = 0.0;
			MaxGreen = 0.0;
			MaxBlue = 0.0;
			Time_Released_ms = 0.0;
			Capture_time_ms = 2.0;
			TimeLapse_Interval_ms = 5000;
			Download_Interval_ms = 2000;
			ndFilter = 0;
		}

		public string NameString()
		{
			return String.Format("{0}, interleave index = {1}",fileName, interleaveIndex);
		}

		public string SettingString()
		{
			StringBuilder sb = new StringBuilder();

			// Tv is followed by a literal quote mark, so Tv 1/125, Av 8 and ISO 100 with no ND or
			// compensation yield ' Tv 1/125",  Av 8,  ISO 100'.
			sb.Append(String.Format(" Tv {0}\", ",Tv));
			sb.Append(String.Format(" Av {0}, ",Av));
			sb.Append(String.Format(" ISO {0}",ISO));
			if (NdFilter != 0.0)
			{
				sb.Append(String.Format(", ND {0:n2}",NdFilter));
			}
			if (ExpCompValue != 0.0)
			{
				sb.Append(String.Format(", ExpComp {0}, ",ExpComp));
			}
			return sb.ToString();
		}

		// Copy information used by past sequences to the current state.
		public void Reset()
		{
			// Erase accumulated index.
			interleaveIndex = interleaveIndexSaved;
		}


		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Sequence log; only list is serialized, and LoadImageLog recomputes the two interleave
	/// maxima.
	/// </summary>
	[Serializable]
	public class ImageLog
	{
		/// <summary>
		/// ArrayList is untyped, so XmlArrayItem tells the serializer to read and write its entries
		/// as ImageInfo; Draw and LoadImageLog cast every entry back to ImageInfo.
		/// </summary>
		[XmlArrayItem(typeof(ImageInfo))]
		public ArrayList list;
		[XmlIgnore]
		public int maxInterleave = 1;
		[XmlIgnore]
		public int maxInterleaveSaved =1;


		void Init(string sequenceName)
		{
			list = new ArrayList();

			maxInterleave = 1;
			maxInterleaveSaved = maxInterleave;
		}


		public ImageLog()
		{
			Init("unnamed");
		}



		public ImageLog(string sequenceName)
		{
			Init(sequenceName);
		}


		/// <summary>
		/// Errors opening or parsing the file reach the caller unchanged; the stream is closed in
		/// every case.
		/// </summary>
		public static ImageLog LoadImageLog(string logFile)
		{
			ImageLog ret = new ImageLog();
			FileStream fs = null;

			try
			{
				fs = File.OpenRead(logFile);
				XmlSerializer xs = new XmlSerializer(typeof(ImageLog), xmlNameSpace);
				ret = (ImageLog)xs.Deserialize(fs);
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
			// Index occurrent.
			foreach (ImageInfo info in ret.list)
			{
				// Snapshot each index so Reset can restore it, and track the maximum, which never
				// falls below the constructor's 1; indices 1, 3 and 2 end with maxInterleave 3.
				info.interleaveIndexSaved = info.InterleaveIndex;
				ret.maxInterleave = Math.Max(ret.maxInterleave, info.InterleaveIndex);
			}
			ret.maxInterleaveSaved = ret.maxInterleave;
			return ret;
		}

		/// <summary>
		/// Overwrites logFile if it exists; an exception reaches the caller, and the file is closed
		/// either way.
		/// </summary>
		public void SaveImageLog(string logFile)
		{
			using (FileStream fs = File.Create(logFile))
			{
				XmlSerializer xs = new XmlSerializer(typeof(ImageLog), xmlNameSpace);
				xs.Serialize(fs, this);
			}
		}


		static string xmlNameSpace = "http://www.photo-sequencer.example";

		/// <summary>
		/// Paints the whole log into four equal horizontal bands of the given height, starting at
		/// the origin of g; a null log or an empty list draws nothing.
		/// </summary>
		public static void Draw(ImageLog log, int afterIndex, Graphics g, int x, int y, int width, int height)
		{
			if (log != null)
			{
				int numberToDisplay = log.list.Count;
				int startImageIndex = 0;
				if (numberToDisplay > 0)
				{

					// Display max of red, green, blue
					int npts = 2 * numberToDisplay;
					// Two points per image give a step line: each image's value is a flat segment
					// across its own slice of the width.
					Point[] vertices = new Point[npts];

					g.FillRectangle(System.Drawing.Brushes.Gray,0,0,width,height);

					int itemHeight = height / 4;
					int yOffset = 0;
					g.DrawRectangle(Pens.DimGray,0,0,width,height / 4);
					g.DrawRectangle(Pens.DimGray,0,0,width,height / 2);
					g.DrawRectangle(Pens.DimGray,0,0,width,3 * height / 4);
					g.DrawRectangle(Pens.DimGray,0,0,width,height);

					Font f;
					float fontSize = 8;
					f = new Font("Tahoma", fontSize); 

					// LUMINANCE
					int i,j;
					ImageInfo imageInfo;
					for (i=0; i<numberToDisplay; i++)
					{
						j = 2 * i;
						imageInfo = (ImageInfo)log.list[i + startImageIndex];

						// Integer slice edges: with width 400 and 4 images, image 1 spans x 100 to
						// 200.
						vertices[j].X = i * width / numberToDisplay;
						// Values are on a 0 to 256 scale measured up from the band's bottom; with
						// itemHeight 50, a peak of 128 lands at y 25.
						vertices[j].Y = yOffset + (int)((itemHeight - imageInfo.MaxRed * itemHeight / 256.0));
						vertices[j+1].X = (i+1) * width / numberToDisplay;
						vertices[j+1].Y = vertices[j].Y;
					}
					g.DrawLines(Pens.Red, vertices);

					for (i=0; i<numberToDisplay; i++)
					{
						j = 2 * i;
						imageInfo = (ImageInfo)log.list[i + startImageIndex];

						vertices[j].X = i * width / numberToDisplay;
						vertices[j].Y = yOffset + (int)((itemHeight - imageInfo.MaxGreen * itemHeight / 256.0));
						vertices[j+1].X = (i+1) * width / numberToDisplay;
						vertices[j+1].Y = vertices[j].Y;
					}
					g.DrawLines(Pens.Green, vertices);

					for (i=0; i<numberToDisplay; i++)
					{
						j = 2 * i;
						imageInfo = (ImageInfo)log.list[i + startImageIndex];

						vertices[j].X = i * width / numberToDisplay;
						vertices[j].Y = yOffset + (int)((itemHeight - imageInfo.MaxBlue * itemHeight / 256.0));
						vertices[j+1].X = (i+1) * width / numberToDisplay;
						vertices[j+1].Y = vertices[j].Y;
					}
					g.DrawLines(Pens.Blue, vertices);

					// LUMINANCE
					for (i=0; i<numberToDisplay; i++)
					{
						j = 2 * i;
						imageInfo = (ImageInfo)log.list[i + startImageIndex];

						vertices[j].X = i * width / numberToDisplay;
						vertices[j].Y = yOffset + (int)((itemHeight - imageInfo.MeanLuminance * itemHeight / 256.0));
						vertices[j+1].X = (i+1) * width / numberToDisplay;
						vertices[j+1].Y = vertices[j].Y;
					}
					g.DrawLines(Pens.Yellow, vertices);

					string measurement;
					measurement = "Luminance";
					g.DrawString (measurement,f,Brushes.White,new PointF(0,yOffset));
				
					// TV
					yOffset = itemHeight;
					double minVal = 9999.0;
					double maxVal = 0;
					double size;
					try
					{
						for (i=0; i<numberToDisplay; i++)
						{
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							minVal = Math.Min(minVal, imageInfo.TvValue);
							maxVal = Math.Max(maxVal, imageInfo.TvValue);
						}

						// Range in whole stops with one stop of margin: values 0.01 to 0.04 give
						// log2 of about -6.6 and -4.6, rounded to -7 and -5, padded to -8 and -4,
						// so size is 4.
						minVal = Math.Round(Math.Log(minVal,2.0)) - 1.0;
						maxVal = Math.Round(Math.Log(maxVal,2.0)) + 1.0;

						size = maxVal - minVal;
						for (i=0; i<numberToDisplay; i++)
						{
							j = 2 * i;
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							vertices[j].X = i * width / numberToDisplay;
							// Same mapping as the luminance band, but on log2 of the value within
							// minVal to maxVal; 0.04 with size 4 sits about 0.16 of a band below
							// the band top.
							vertices[j].Y = yOffset +
								(int)((itemHeight - (Math.Log(imageInfo.TvValue,2.0) - minVal) * itemHeight / size));
							vertices[j+1].X = (i+1) * width / numberToDisplay;
							vertices[j+1].Y = vertices[j].Y;
						}
						g.DrawLines(Pens.Yellow,vertices);
					}
					catch (System.Exception)
					{
					}
					// Any exception inside the band's try block is swallowed, so the band may be
					// partly drawn or empty, but this label is still drawn.
					measurement = "Tv";
					g.DrawString (measurement,f,Brushes.White,new PointF(0,yOffset));

					// AV
					yOffset = 2 * itemHeight;
					minVal = 9999.0;
					maxVal = 0;
					try
					{
						for (i=0; i<numberToDisplay; i++)
						{
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							minVal = Math.Min(minVal, imageInfo.AvValue);
							maxVal = Math.Max(maxVal, imageInfo.AvValue);
						}

						// Aperture uses log2 here, not the base square root of two used by AvStop,
						// so one band unit is a doubling of the f-number.
						minVal = Math.Round(Math.Log(minVal,2.0)) - 1.0;
						maxVal = Math.Round(Math.Log(maxVal,2.0)) + 1.0;

						size = maxVal - minVal;
						for (i=0; i<numberToDisplay; i++)
						{
							j = 2 * i;
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							vertices[j].X = i * width / numberToDisplay;
							vertices[j].Y = yOffset +
								(int)((itemHeight - (Math.Log(imageInfo.AvValue,2.0) - minVal) * itemHeight / size));
							vertices[j+1].X = (i+1) * width / numberToDisplay;
							vertices[j+1].Y = vertices[j].Y;
						}
						g.DrawLines(Pens.Yellow,vertices);
					}
					catch (System.Exception)
					{
					}
					measurement = "Av";
					g.DrawString (measurement,f,Brushes.White,new PointF(0,yOffset));

					// ISO
					yOffset = 3 * itemHeight;
					minVal = 9999.0;
					maxVal = 0;
					try
					{
						for (i=0; i<numberToDisplay; i++)
						{
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							minVal = Math.Min(minVal, imageInfo.ISOValue);
							maxVal = Math.Max(maxVal, imageInfo.ISOValue);
						}

						minVal = Math.Round(Math.Log(minVal,2.0)) - 1.0;
						maxVal = Math.Round(Math.Log(maxVal,2.0)) + 1.0;

						size = maxVal - minVal;
						for (i=0; i<numberToDisplay; i++)
						{
							j = 2 * i;
							imageInfo = (ImageInfo)log.list[i + startImageIndex];

							vertices[j].X = i * width / numberToDisplay;
							vertices[j].Y = yOffset +
								(int)((itemHeight - (Math.Log(imageInfo.ISOValue,2.0) - minVal) * itemHeight / size));
							vertices[j+1].X = (i+1) * width / numberToDisplay;
							vertices[j+1].Y = vertices[j].Y;
						}
						g.DrawLines(Pens.Yellow,vertices);
					}
					catch (System.Exception)
					{
					}
					measurement = "ISO";
					g.DrawString (measurement,f,Brushes.White,new PointF(0,yOffset));

					// Draw the line corresponding to the current position.
					vertices[0].X = (afterIndex - 1) * width / numberToDisplay;
					// The marker reuses the first two vertices and sits on the left edge of slice
					// afterIndex - 1: afterIndex 3 with width 400 and 4 images gives x 200.
					vertices[0].Y = 0;
					vertices[1].X = vertices[0].X;
					vertices[1].Y = height;
					g.DrawLine(Pens.Red,vertices[0],vertices[1]);
					f.Dispose();
				}
			}

		}

	}
}

/*
 * Builds 256-bin histograms of intensity and of red, green and blue. It fills them either by
 * scanning a 24-bit bitmap or by copying per-bin counts from a camera frame. It also tracks the
 * highest level seen per channel and the mean intensity. Reset allocates zeroed count arrays and
 * sets the two scaling maxima to 1. Both load paths fill those arrays and maxima, and
 * DrawHistogram divides by the maxima to fit four stacked bands into the drawing area. Static
 * weight tables are filled once, on the first construction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Configuration 
{
	/// <summary>
	/// Summary description for Histogram.
	/// </summary>
	public class HistogramModel : ICloneable 
	{
		/// <summary>
		/// Precomputes each level times its luminance weight. The weights sum to 1, so a grey
		/// level's three entries add up to the level itself. Example: i = 200 gives 60, 118 and 22.
		/// </summary>
		private static void InitializeTables()
		{
			tablesInitialized = true;
			double value;
			for (int i = 0; i < 256; i++) 
			{
				value = i;
				redWeights[i] = value*0.3;
				greenWeights[i] = value*0.59;
				blueWeights[i]  = value*0.11;
			}
		} // InitializeTables()
		
		private static bool tablesInitialized = false;
		private static double[] redWeights = new double[256], greenWeights = new double[256], blueWeights = new double[256];
		private ulong[] intensityCounts, redCounts, greenCounts, blueCounts;
		private void Reset()
		{
			intensityCounts = new ulong[256];
			redCounts = new ulong[256];
			greenCounts = new ulong[256];
			blueCounts  = new ulong[256];
			mean = 0;
			maxColorCount = 1;
			maxIntensityCount = 1;  //  Guard against division by zero when drawing
			maxLevel = 0;
			maxRed = 0;
			maxGreen = 0;
			maxBlue = 0;
		} // Reset() - Reset the histogram variables
		/// <summary>
		/// Intensity has its own maximum. The three colour channels share one, so their bands are
		/// drawn to a common scale.
		/// </summary>
		private ulong maxIntensityCount = 1, maxColorCount = 1; // Scaling maxima for drawing

		public HistogramModel()
		{
			if (!tablesInitialized)
			{
				InitializeTables();
			}
			isLoaded = false;
			{
				// Must run before any load, because LoadFromData and ComputeFromBitmap write into
				// the arrays it allocates.
				Reset();
			}
		} // HistogramModel()

		public bool  isLoaded;
		public double mean;
		public double maxLevel, maxRed, maxGreen, maxBlue; // Maximum level and R, G, B values in image
        public Object Clone()
		{
            // MemberwiseClone is shallow, so the clone gets copies of the four count arrays of its
            // own.
            HistogramModel clone = (HistogramModel)MemberwiseClone();
            clone.intensityCounts = (ulong[])intensityCounts.Clone();
            clone.redCounts = (ulong[])redCounts.Clone();
            clone.greenCounts = (ulong[])greenCounts.Clone();
            clone.blueCounts = (ulong[])blueCounts.Clone();
			return (clone);
		} // Clone()

		public void LoadFromData(CameraSdk.CameraApi.Frame frame)
		{
			ulong iTotal  = 0;
			ulong iCounts = 0;
			maxColorCount = 1;
			maxIntensityCount = 1;  //  Guard against division by zero when drawing
			maxLevel = 0;
			maxRed = 0;
			maxGreen = 0;
			maxBlue = 0;
			for (int i = 0 ; i < 256 ; i++) 
			{
				CameraSdk.CameraApi.ExposureFrame bin = frame.Frames[i];
				intensityCounts[i] = bin.Intensity;
				redCounts[i] = bin.Red;
				greenCounts[i] = bin.Green;
				blueCounts[i] = bin.Blue;
				if (bin.Intensity > maxIntensityCount) maxIntensityCount = bin.Intensity;
				if (bin.Red > maxColorCount) maxColorCount = bin.Red;
				if (bin.Green > maxColorCount) maxColorCount = bin.Green;
				if (bin.Blue > maxColorCount) maxColorCount = bin.Blue;

				iTotal  += bin.Intensity*(ulong)i;
				iCounts += bin.Intensity;

				// The loop runs upward, so each maximum ends as the highest level with a non-zero
				// count.
				if (bin.Red > 0) maxRed = i;
				if (bin.Green > 0) maxGreen = i;
				if (bin.Blue  > 0) maxBlue = i;
				if (bin.Red+bin.Green+bin.Blue > 0) maxLevel = i;
			}
			// Weighted mean level: bins 10 and 20 with two counts each give (20 + 40) / 4 = 15.
			// With no intensity counts the mean is 0, as for a bitmap.
			mean = iCounts > 0 ? (double)iTotal / (double)(iCounts) : 0;
		} // LoadFromData()

		public void DrawHistogram(Graphics g, int x, int y, int cx, int cy)
		{
			Point[] pts = new Point[258];

			g.FillRectangle(Brushes.DarkGray, 0, 0, cx, cy);
			// Four equal bands are stacked from top to bottom: intensity, red, green, blue.
			// Example: cx 512 and cy 400 give 100-pixel bands. A count of 50 against a maximum of
			// 200 rises 25 pixels, so its point sits at y 75 in the intensity band.
			int cyPane = cy/4;
			int yBase = 0;
		//  Draw Intensity
			g.DrawRectangle(Pens.DimGray,0,0,cx/4,cy);
			g.DrawRectangle(Pens.DimGray,0,0,cx/2,cy);
			g.DrawRectangle(Pens.DimGray,0,0,3*cx/4,cy);
			g.DrawRectangle(Pens.DimGray,0,0,cx-3,yBase+cyPane);
			for (int i = 0 ; i < 256 ; i++)
			{
				// X is set only here. The three colour loops reuse these X values and change only
				// Y.
				pts[i].X = i*cx/256;
				pts[i].Y = yBase + (cyPane - (int)((intensityCounts[i]*(ulong)cyPane)/maxIntensityCount));
			}
			// The last two points run back along the band's bottom edge, closing the curve into a
			// fillable shape.
			pts[256].X=cx;
			pts[256].Y=yBase+cyPane;
			pts[257].X=0;
			pts[257].Y=yBase+cyPane;
			g.FillPolygon(Brushes.White, pts, FillMode.Winding);
		//  Draw Red
			yBase = cyPane;
			g.DrawRectangle(Pens.DimGray, 0, 0, cx-3, yBase+cyPane);
			for (int i = 0 ; i < 256 ; i++)
			{
				pts[i].Y = yBase + (cyPane - (int)((redCounts[i]*(ulong)cyPane)/maxColorCount));
			}
			pts[256].X = cx;
			pts[256].Y = yBase + cyPane;
			pts[257].X = 0;
			pts[257].Y = yBase + cyPane;
			g.FillPolygon(Brushes.Red, pts, FillMode.Winding);
		//  Draw Green
			yBase = 2*cyPane;
			g.DrawRectangle(Pens.DimGray, 0, 0, cx-3, yBase+cyPane);
			for (int i = 0 ; i < 256 ; i++)
			{
				pts[i].Y = yBase + (cyPane - (int)((greenCounts[i]*(ulong)cyPane)/maxColorCount));
			}
			pts[256].X=cx;
			pts[256].Y=yBase+cyPane;
			pts[257].X=0;
			pts[257].Y=yBase+cyPane;
			g.FillPolygon(Brushes.Green, pts, FillMode.Winding);
		//  Draw Blue
			yBase = 3*cyPane;
			g.DrawRectangle(Pens.DimGray,0,0,cx-3,yBase+cyPane);
			for (int i = 0 ; i < 256 ; i++)
			{
				pts[i].Y = yBase + (cyPane - (int)((blueCounts[i]*(ulong)cyPane)/maxColorCount));
			}
			pts[256].X=cx;
			pts[256].Y=yBase+cyPane;
			pts[257].X=0;
			pts[257].Y=yBase+cyPane;
			g.FillPolygon(Brushes.Blue, pts, FillMode.Winding);
		}

		public unsafe void ComputeFromBitmap(Bitmap bitmap)
		{
			double luminance;
			maxLevel = 0;
			maxRed = 0;
			maxGreen = 0;
			maxBlue = 0;
			// A null bitmap only zeroes the four level maxima. Counts and mean keep their previous
			// values.
			if (bitmap != null)
			{
				Rectangle bounds  = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				// Locking as Format24bppRgb gives three bytes per pixel in blue, green, red order.
				// Each row starts Stride bytes after the previous one, and Stride can include
				// padding beyond Width times 3.
				BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				ulong     counted  = 0, total = 0;
				int       level;
				ulong     green, blue, red;
				ulong     offset;
				level = 0;
				for (;level < 256; level++) 
				{
					redCounts[level] = greenCounts[level] = blueCounts[level] = intensityCounts[level] = 0;
				}
				maxIntensityCount = maxColorCount = 1;  
				// Replaces the arrays with new zeroed ones and resets the mean and maxima before
				// counting.
				Reset();
				byte *pBits;
				pBits = (byte *) data.Scan0;
				for (int Y = 0 ; Y < bitmap.Height ; Y++) 
				{
					offset = (ulong)Y * (ulong)data.Stride;
					for (int X = 0 ; X < bitmap.Width ; X++) 
					{
						blue = (ulong)(pBits[offset++] & 0xFF);
						green = (ulong)(pBits[offset++] & 0xFF);
						red = (ulong)(pBits[offset++] & 0xFF);
						// Adding 0.5 rounds the value once it is truncated to int. Example: R 200,
						// G 100, B 50 gives 60 + 59 + 5.5 + 0.5 = 125, so the level is 125. Pure
						// white reaches 255.5 and truncates to 255.
						luminance = red * 0.3 + green * 0.59 + blue * 0.11 + 0.5;
						maxLevel = Math.Min(Math.Max(maxLevel, Math.Max(red, Math.Max(green, blue))), 255);
						maxRed = Math.Min(Math.Max(maxRed, red), 255);
						maxGreen = Math.Min(Math.Max(maxGreen, green), 255);
						maxBlue = Math.Min(Math.Max(maxBlue, blue), 255);
						level = ((int)luminance) & 0xFF;
						// Black pixels (level 0) and zero channel values are not binned, so the
						// mean covers only non-black pixels. Total still adds 0 for them.
						if (level != 0) 
						{
							intensityCounts[level]++;
							counted++;
						}
						if (intensityCounts[level] > maxIntensityCount) maxIntensityCount = intensityCounts[level];
						if (red > 0) redCounts[red]++;
						if (green > 0) greenCounts[green]++;
						if (blue  > 0) blueCounts[blue]++;
						if (redCounts[red]>maxColorCount) maxColorCount=redCounts[red];
						if (greenCounts[green]>maxColorCount) maxColorCount=greenCounts[green];
						if (blueCounts[blue]>maxColorCount) maxColorCount=blueCounts[blue];
						total += (ulong)level;
					}
				}
				bitmap.UnlockBits(data);
				if (counted > 0) 
				{
					// Example: three pixels at levels 100, 200 and 0 give 300 / 2 = 150.
					mean=(double)total/(double)counted;
				}
				else 
				{
					mean=0;
				}
			}
		} // ComputeFromBitmap()
	} // class HistogramModel


} // namespace Configuration

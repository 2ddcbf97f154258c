/*
 * A panel that paints itself, double-buffered and repainted on every resize. The second
 * constructor swaps out a placeholder panel. It copies the host's colour, border, location, size,
 * tab index and docking, and takes the host's name plus "FF". It then joins the parent's controls
 * and removes the host from the parent.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Configuration
{
    public partial class HistogramPanel : System.Windows.Forms.Panel
	{
	///////////////////////////////////

		public HistogramPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		} // HistogramPanel()

        public HistogramPanel(Panel host, Panel parent)
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);

			BackColor   = host.BackColor;	
			BorderStyle = host.BorderStyle;
			Location    = host.Location;
			Name        = host.Name + "FF";
			Size        = host.Size;
			TabIndex    = host.TabIndex;
			Dock        = host.Dock;
			parent.Controls.Add(this);
			parent.Controls.Remove(host);
		} // HistogramPanel()
	} // class HistogramPanel{}
} // namespace Configuration

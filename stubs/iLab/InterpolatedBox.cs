// Stands in for iLab's InterpolatedBox, outside code that isn't available here: a PictureBox that
// draws its image with the interpolation mode it is given.
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace iLab
{
    public class InterpolatedBox : PictureBox
    {
        [DefaultValue(InterpolationMode.Default)]
        public InterpolationMode Interpolation { get; set; }

        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.InterpolationMode = Interpolation;
            // Half-pixel offsets keep scaled-up pixels square.
            pe.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            base.OnPaint(pe);
        }
    }
}

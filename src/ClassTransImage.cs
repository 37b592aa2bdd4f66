using System;
using System.Windows.Forms;

namespace FlashCalc
{
	/// <summary>
	/// Maps field coordinates (x to the right, y upward) to pixels of a picture box. The field is
	/// scaled to fit the box less Margin on each side, and centred in it.
	/// </summary>
	public class ClassTransImage
	{
		private PictureBox Target;

		private double OffsetX;

		private double OffsetY;

		public int Margin;

		public double FieldScale;

		public ClassTransImage(PictureBox pictureBox)
		{
			Target = pictureBox;
		}

		/// <summary>
		/// Takes two opposite corners of the field and the box's present size. For example, a
		/// field 28 x 49.5 in a 792 x 545 box with Margin 100 gets the scale 345 / 49.5 = 6.97.
		/// </summary>
		public void CalcField(double x1, double y1, double x2, double y2)
		{
			FieldScale = Math.Min((Target.Width - Margin * 2) / Math.Abs(x2 - x1), (Target.Height - Margin * 2) / Math.Abs(y2 - y1));
			OffsetX = Target.Width * 0.5 - (x1 + x2) * 0.5 * FieldScale;
			OffsetY = Target.Height * 0.5 + (y1 + y2) * 0.5 * FieldScale;
		}

		public float ToX(double x)
		{
			return ((float)(OffsetX + x * FieldScale));
		}

		public float ToY(double y)
		{
			return ((float)(OffsetY - y * FieldScale));
		}
	}
}

/*
 * Checks the abacus image drawn in lesson mode for the typed number 47. It samples bmp pixels
 * through the same ClassTransImage that FormMain holds in TI. It then resizes the window and
 * checks the mapping again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class ImageTests
	{
		[Fact]
		public void BeadsOfANumberStandAgainstTheBarAndFollowTheWindowSize()
		{
			FormMain F = Start();
			Options(F, O => { O.TypeBead = 1; O.TypeEffectiveBead = 1; O.TypeInvalidBead = 0; });
			Click(F, "menuItemRunModeL_Click");
			Key(F, "47\r");

			Bitmap B = Get<Bitmap>(F, "bmp");
			ClassTransImage TI = Get<ClassTransImage>(F, "TI");
			int Text = Get<Label>(F, "labelNumber").ForeColor.ToArgb();
			// The rod of 4 stands at x = -7 and the rod of 7 at x = 7; each point lies 4 units
			// right of its rod, inside a bead but off the rod.
			Func<double, double, bool> Bead = (x, y) => B.GetPixel((int)TI.ToX(x + 4), (int)TI.ToY(y)).ToArgb() == Text;
			double Lower = FormMain.TitamaBase0, Rest = FormMain.TitamaBase1, H = FormMain.BeadHeight;

			// For 7, the five bead is at GotamaBase1, and two one-beads fill the first two places
			// below TitamaBase0; the third place and the resting places stay empty.
			Assert.True(Bead(7, -FormMain.GotamaBase1));
			Assert.False(Bead(7, -FormMain.GotamaBase0));
			Assert.True(Bead(7, -Lower) && Bead(7, -Lower - H));
			Assert.False(Bead(7, -Lower - H * 2) || Bead(7, -Rest - H * 3));
			Assert.False(Bead(-7, -FormMain.GotamaBase1) || Bead(-7, -FormMain.GotamaBase0));
			// For 4, the five bead is absent and the fourth place below TitamaBase0 is filled.
			Assert.True(Bead(-7, -Lower - H * 3));

			F.ClientSize = new Size(600, 300);
			PictureBox P = Get<PictureBox>(F, "pictureBoxMain");
			// Waits until the resize has rebuilt bmp at the new client size, so TI reflects it.
			Pump(() => F.ClientSize == Get<Bitmap>(F, "bmp").Size);
			Assert.Equal(P.Width / 2f, TI.ToX(0), 1);
			Assert.Equal(100f, TI.ToY(0), 1);
			// ToY(0) at 100 and ToY(-FrameHeight) at Height - 100 mean the frame's height fills
			// the box less 100 pixels at top and bottom; in a 600 x 300 box the height is the
			// limit.
			Assert.Equal(P.Height - 100f, TI.ToY(-FormMain.FrameHeight), 1);
			F.Close();
		}
	}
}

/*
 * Covers FormMain's lesson typing, the options dialog and the full screen toggle, driving private
 * handlers and fields through reflection.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class WindowTests
	{
		[Fact]
		public void LessonShowsTypedTextAndIgnoresTextThatIsNoNumberInImage()
		{
			FormMain F = Start();
			Label L = Get<Label>(F, "labelNumber");
			Click(F, "menuItemRunModeL_Click");
			// The keys 1, 2, x, backspace, 3 and Enter end as 123, so the x leaves no trace in the
			// shown number.
			Key(F, "12x\b3\r");
			Assert.Equal("123", L.Text);

			Options(F, O => O.TypeBead = 1);
			Key(F, "4a\r");
			Bitmap B = Get<Bitmap>(F, "bmp");
			// With beads shown, the centre pixel matches the label background, so "4a" drew
			// nothing there, and the lesson buffer is still emptied.
			Assert.Equal(L.BackColor.ToArgb(), B.GetPixel(B.Width / 2, B.Height / 2).ToArgb());
			Assert.Equal("", Get<string>(F, "LessonBuffer"));
			F.Close();
		}

		[Fact]
		public void OptionsOkAppliesValuesAndCancelChangesNothing()
		{
			FormMain F = Start();
			Label L = Get<Label>(F, "labelNumber");
			Options(F, O => { O.Digit = 4; O.Row = 3; O.Interval = 250; O.SGBackColor = Color.Black; O.SGTextColor = Color.Red; O.TypeBead = 1; });
			// A Digit of 4 in the dialog is expected to appear as FlashDigit 5 in FormMain.
			Assert.Equal(5, Get<int>(F, "FlashDigit"));
			Assert.Equal(3, Get<int>(F, "FlashRow"));
			Assert.Equal(250, Get<Timer>(F, "timer1").Interval);
			Assert.Equal(Color.Black.ToArgb(), L.BackColor.ToArgb());
			Assert.Equal(Color.Red.ToArgb(), L.ForeColor.ToArgb());
			Assert.Equal(1, Get<int>(F, "TypeBead"));
			// A TypeBead of 1 also brings the picture box into view.
			Assert.True(Get<PictureBox>(F, "pictureBoxMain").Visible);

			// Cancel must leave the row and bead settings that the first OK applied, even though
			// the dialog's fields were changed.
			using (Answer(D => { ((FormOption)D).Row = 9; ((FormOption)D).TypeBead = 0; D.CancelButton.PerformClick(); }))
			{
				Click(F, "menuItemOption_Click");
			}
			Assert.Equal(3, Get<int>(F, "FlashRow"));
			Assert.Equal(1, Get<int>(F, "TypeBead"));
			F.Close();
		}

		[Fact]
		public void FullScreenHidesBorderAndMenusThenBringsThemBack()
		{
			FormMain F = Start();
			// The same handler switches full screen on and off, so a second click must restore the
			// border and the menus.
			Click(F, "menuItemFullScreen_Click");
			Assert.Equal(FormBorderStyle.None, F.FormBorderStyle);
			Assert.False(Get<MenuItem>(F, "menuItemFile").Visible);
			Assert.False(Get<MenuItem>(F, "menuItemHelp").Visible);

			Click(F, "menuItemFullScreen_Click");
			Assert.Equal(FormBorderStyle.Sizable, F.FormBorderStyle);
			Assert.True(Get<MenuItem>(F, "menuItemFile").Visible);
			Assert.True(Get<MenuItem>(F, "menuItemHelp").Visible);
			F.Close();
		}
	}
}

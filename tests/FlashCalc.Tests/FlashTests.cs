/*
 * Checks the generator's first output for seed 5489, then drives FormMain's DoFlash through its
 * cycle. The cycle flashes numbers on labelNumber, then a call shows their sum, and a further call
 * clears it. The last test shows that a call made during flashing stops with a message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class FlashTests
	{
		[Fact]
		public void MersenneTwisterGivesTheKnownFirstOutput()
		{
			ClassMersenneTwister MT = new ClassMersenneTwister();
			MT.Sgenrand(5489);
			// Genrand divides the tempered word by 2^32, so multiplying by 2^32 recovers the
			// integer exactly; 3499211612 is the expected first word for seed 5489.
			Assert.Equal(3499211612.0, MT.Genrand() * 4294967296.0);
		}

		[Fact]
		public void FlashShowsNumbersOfTheDigitsThenTheirSumThenClears()
		{
			FormMain F = Start();
			Label L = Get<Label>(F, "labelNumber");
			Set(F, "FlashDigit", 3);
			Set(F, "FlashRow", 5);
			Get<Timer>(F, "timer1").Interval = 10;
			List<string> Shown = new List<string>();
			// Only non-empty texts are recorded, so the blanks between flashes are not counted as
			// numbers.
			L.TextChanged += delegate { if (L.Text != "") Shown.Add(L.Text); };

			Call(F, "DoFlash");
			// FlashMode 2 is the state reached after the last number, and it is also the state
			// asserted after a stop.
			Pump(() => Get<int>(F, "FlashMode") == 2);
			Assert.Equal("", L.Text);
			Assert.Equal(5, Shown.Count);
			Assert.All(Shown, S => Assert.Equal(3, S.Length));
			int Sum = Shown.Sum(int.Parse);

			Call(F, "DoFlash");
			Assert.Equal(Sum.ToString(), L.Text);
			Call(F, "DoFlash");
			Assert.Equal("", L.Text);
			F.Close();
		}

		[Fact]
		public void ClickWhileFlashingStops()
		{
			FormMain F = Start();
			Get<Timer>(F, "timer1").Interval = 10;
			string Message = null;
			Call(F, "DoFlash");
			using (Answer(D => { Message = Get<string>(D, "msgbox_text"); D.DialogResult = DialogResult.OK; }))
			{
				Call(F, "DoFlash");
			}
			Assert.Equal("Stopped", Message);
			Assert.False(Get<Timer>(F, "timer1").Enabled);
			Assert.Equal(2, Get<int>(F, "FlashMode"));
			F.Close();
		}
	}
}

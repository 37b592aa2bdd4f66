/*
 * Checks the Parameter.xml round trip and the check code that guards ExamLevel. Code recomputes
 * that check code with FormMain's KEY_B and KEY_N, so a test can set a level that loads without
 * complaint. StartWithBrokenCheckCode instead edits the level in the file without updating the
 * code. It then answers the question FormMain asks while loading.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class ParameterTests
	{
		[Fact]
		public void ExitSavesSettingsAndNextStartReadsThemBack()
		{
			FormMain F = Start();
			Set(F, "FlashDigit", 4);
			Set(F, "FlashRow", 7);
			Set(F, "TypeBead", 1);
			Set(F, "ExamLevel", 24);
			// Without a matching check code, level 24 would be reported as broken on the next
			// start.
			Set(F, "CheckCode", Code(F, 24));
			Get<Label>(F, "labelNumber").ForeColor = Color.Yellow;
			ulong Serial = Get<ulong>(F, "SerialNumber");
			Click(F, "menuItemExit_Click");

			XmlDocument XD = new XmlDocument();
			XD.Load(ParameterPath);
			Assert.Equal("7", XD.DocumentElement["FlashRow"].InnerText);
			Assert.Equal(Serial.ToString("x"), XD.DocumentElement["SerialNumber"].InnerText);

			FormMain G = new FormMain();
			G.Show();
			Assert.Equal(4, Get<int>(G, "FlashDigit"));
			Assert.Equal(7, Get<int>(G, "FlashRow"));
			Assert.Equal(G.ClientSize, Get<Bitmap>(G, "bmp").Size);
			Assert.Equal(24, Get<int>(G, "ExamLevel"));
			Assert.Equal(Serial, Get<ulong>(G, "SerialNumber"));
			Assert.Equal(Color.Yellow.ToArgb(), Get<Label>(G, "labelNumber").ForeColor.ToArgb());
			Assert.True(Get<MenuItem>(G, "menuItemLevel8K").Enabled);
			G.Close();
		}

		[Fact]
		public void MissingFileGivesDefaults()
		{
			FormMain F = Start();
			Assert.Equal(2, Get<int>(F, "FlashDigit"));
			Assert.Equal(10, Get<int>(F, "FlashRow"));
			Assert.Equal(500, Get<System.Windows.Forms.Timer>(F, "timer1").Interval);
			Assert.Equal(31, Get<int>(F, "ExamLevel"));
			Assert.NotEqual(0UL, Get<ulong>(F, "SerialNumber"));
			F.Close();
		}

		private static ulong Code(FormMain F, int level)
		{
			// The shift by five leaves the low five bits for the level; for example, serial 3 and
			// level 24 give 3 * 32 + 24 = 120 before ModPower.
			return F.ModPower((Get<ulong>(F, "SerialNumber") << 5) + (ulong)level, Get<ulong>(F, "KEY_B"), Get<ulong>(F, "KEY_N"));
		}

		private static FormMain StartWithBrokenCheckCode(DialogResult reply)
		{
			FormMain F = Start();
			F.Close();
			string Text = File.ReadAllText(ParameterPath);
			// Changing 31 to 16 in the saved file leaves the stored check code matching level 31
			// only.
			File.WriteAllText(ParameterPath, Text.Replace("<ExamLevel>31<", "<ExamLevel>16<"));

			string Question = null;
			FormMain G = new FormMain();
			using (Answer(D => { Question = Get<string>(D, "msgbox_text"); D.DialogResult = reply; }))
			{
				// Show runs inside the Answer block, so the message box raised while loading gets
				// answered.
				G.Show();
			}
			Assert.Equal("The parameter file has broken. Is a status initialized?", Question);
			return G;
		}

		[Fact]
		public void BrokenCheckCodeYesStartsNewStatus()
		{
			FormMain G = StartWithBrokenCheckCode(DialogResult.Yes);
			Assert.Equal(31, Get<int>(G, "ExamLevel"));
			Assert.Equal(Code(G, 31), Get<ulong>(G, "CheckCode"));
			Assert.True(G.Visible);
			G.Close();
		}

		[Fact]
		public void BrokenCheckCodeNoClosesTheProgram()
		{
			FormMain G = StartWithBrokenCheckCode(DialogResult.No);
			// Answering No ends with the form being disposed rather than shown, so the test waits
			// for IsDisposed.
			Pump(() => G.IsDisposed);
		}
	}
}

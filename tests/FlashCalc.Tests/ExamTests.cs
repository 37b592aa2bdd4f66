/*
 * Drives whole examinations through FormMain's private handlers, reading and setting its fields by
 * reflection. TakeTenthKyu records the result label and the row count in Result and Rows, and each
 * test then asserts these against FormMain's state. xUnit builds a new class instance for each
 * test, so these fields start as null and zero every time.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static FlashCalc.Tests.Helpers;

namespace FlashCalc.Tests
{
	public class ExamTests
	{
		private string Result;

		private int Rows;

		/// <summary>
		/// Takes the 10th kyu examination through the menu, with the timers made fast. answer
		/// replies to each FormGetNumber.
		/// </summary>
		private void TakeTenthKyu(FormMain F, Action<Form> answer)
		{
			// Shortening timer3 here, and timer2 once FormExamStart opens, lets the examination
			// end well inside Pump's 30-second limit.
			Get<Timer>(F, "timer3").Interval = 10;
			Click(F, "menuItemRunModeE_Click");
			using (Answer(D =>
			{
				if (D is FormGetNumber)
				{
					answer(D);
					return;
				}
				if (D is FormExamStart)
				{
					Get<Timer>(F, "timer2").Interval = 10;
				}
				if (D is FormExamResult)
				{
					Result = Get<Label>(D, "labelResult").Text;
					Rows = Get<ListView>(D, "listViewResult").Items.Count;
				}
				// Every dialog other than FormGetNumber, including the start and result dialogs,
				// is confirmed with its accept button.
				D.AcceptButton.PerformClick();
			}))
			{
				Click(F, "menuItemLevel10K_Click");
				// The wait ends once a result has been read, or when both timers have stopped
				// without a result dialog, as in the cancel test.
				Pump(() => Result != null || !Get<Timer>(F, "timer2").Enabled && !Get<Timer>(F, "timer3").Enabled);
			}
		}

		[Fact]
		public void RightAnswersPassAndEnableTheNextGrade()
		{
			FormMain F = Start();
			// Typing FormMain's own ExamAnswer field into the box makes every reply right.
			TakeTenthKyu(F, D => { Get<TextBox>(D, "textBoxNumber").Text = Get<int>(F, "ExamAnswer").ToString(); D.AcceptButton.PerformClick(); });
			Assert.Equal("Passed", Result);
			Assert.Equal(10, Rows);
			// Passing 10th kyu sets ExamLevel to 25, the level that FormExamStatus shows as "10th
			// kyu".
			Assert.Equal(25, Get<int>(F, "ExamLevel"));
			Assert.True(Get<MenuItem>(F, "menuItemLevel9K").Enabled);
			F.Close();
		}

		[Fact]
		public void EmptyAnswersFailAndLeaveTheLevel()
		{
			FormMain F = Start();
			TakeTenthKyu(F, D => D.AcceptButton.PerformClick());
			Assert.Equal("Failed", Result);
			// 31 is the level at which no grade has been passed, so a failed first examination
			// leaves it unchanged.
			Assert.Equal(31, Get<int>(F, "ExamLevel"));
			Assert.False(Get<MenuItem>(F, "menuItemLevel9K").Enabled);
			F.Close();
		}

		[Fact]
		public void CancelOnAnAnswerEndsTheExamination()
		{
			FormMain F = Start();
			TakeTenthKyu(F, D => D.CancelButton.PerformClick());
			Assert.Null(Result);
			Assert.Equal(0, Get<int>(F, "CountExam"));
			F.Close();
		}

		[Fact]
		public void StatusShowsGradeSerialAndCheckCodeInHex()
		{
			FormMain F = Start();
			// One level outside the grade table and two levels inside it.
			foreach (var (Level, Grade) in new[] { (31, "None"), (24, "9th kyu"), (15, "1st dan") })
			{
				Set(F, "ExamLevel", Level);
				string[] Shown = null;
				using (Answer(D =>
				{
					Shown = new[] { Get<TextBox>(D, "textBoxGrade").Text, Get<TextBox>(D, "textBoxSerial").Text, Get<TextBox>(D, "textBoxCheck").Text };
					D.AcceptButton.PerformClick();
				}))
				{
					Click(F, "menuItemFileStatus_Click");
				}
				Assert.Equal(new[] { Grade, Get<ulong>(F, "SerialNumber").ToString("x"), Get<ulong>(F, "CheckCode").ToString("x") }, Shown);
			}
			F.Close();
		}
	}
}

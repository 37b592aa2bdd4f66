/*
 * Fills a read-only status dialog from three values the caller passes in. ExamLevel is mapped to a
 * grade name through the GradeName table. The two ulong values are written as lowercase hex with
 * no leading zeros. The form keeps no state beyond its text boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashCalc
{
	/// <summary>
	/// Shows the grade passed, the serial number and the check code of the saved status.
	/// </summary>
	public class FormExamStatus : System.Windows.Forms.Form
	{
		// Grade names by ExamLevel - 6: level 6 is 10th dan, 15 is 1st dan, 16 is 1st kyu and 25
		// is 10th kyu.
		private static readonly string[] GradeName = {
			"10th dan", "9th dan", "8th dan", "7th dan", "6th dan",
			"5th dan", "4th dan", "3rd dan", "2nd dan", "1st dan",
			"1st kyu", "2nd kyu", "3rd kyu", "4th kyu", "5th kyu",
			"6th kyu", "7th kyu", "8th kyu", "9th kyu", "10th kyu"};

		private System.Windows.Forms.Label labelGrade;
		private System.Windows.Forms.Label labelSerial;
		private System.Windows.Forms.Label labelCheck;
		private System.Windows.Forms.TextBox textBoxGrade;
		private System.Windows.Forms.TextBox textBoxSerial;
		private System.Windows.Forms.TextBox textBoxCheck;
		private System.Windows.Forms.Button buttonOK;

		public FormExamStatus(int ExamLevel, ulong SerialNumber, ulong CheckCode)
		{
			InitializeComponent();

			// Level 31 means that no examination has been passed.
			if (ExamLevel >= 6 && ExamLevel <= 25)
			{
				// Subtracting 6 maps levels 6 to 25 onto indexes 0 to 19; for example, level 24
				// gives index 18, "9th kyu".
				textBoxGrade.Text = GradeName[ExamLevel - 6];
			}
			else
			{
				// Every level outside 6 to 25, not only 31, lands here instead of indexing past
				// the end of the table.
				textBoxGrade.Text = "None";
			}
			// Shown in hex, as Parameter.xml holds them.
			textBoxSerial.Text = SerialNumber.ToString("x");
			textBoxCheck.Text = CheckCode.ToString("x");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelGrade = new System.Windows.Forms.Label();
			this.labelSerial = new System.Windows.Forms.Label();
			this.labelCheck = new System.Windows.Forms.Label();
			this.textBoxGrade = new System.Windows.Forms.TextBox();
			this.textBoxSerial = new System.Windows.Forms.TextBox();
			this.textBoxCheck = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGrade
			// 
			this.labelGrade.Location = new System.Drawing.Point(8, 8);
			this.labelGrade.Name = "labelGrade";
			this.labelGrade.Size = new System.Drawing.Size(88, 16);
			this.labelGrade.TabIndex = 4;
			this.labelGrade.Text = "Grade";
			// 
			// labelSerial
			// 
			this.labelSerial.Location = new System.Drawing.Point(8, 32);
			this.labelSerial.Name = "labelSerial";
			this.labelSerial.Size = new System.Drawing.Size(88, 16);
			this.labelSerial.TabIndex = 5;
			this.labelSerial.Text = "Serial Number";
			// 
			// labelCheck
			// 
			this.labelCheck.Location = new System.Drawing.Point(8, 56);
			this.labelCheck.Name = "labelCheck";
			this.labelCheck.Size = new System.Drawing.Size(88, 16);
			this.labelCheck.TabIndex = 6;
			this.labelCheck.Text = "Check Code";
			// 
			// textBoxGrade
			// 
			this.textBoxGrade.Location = new System.Drawing.Point(104, 8);
			this.textBoxGrade.Name = "textBoxGrade";
			this.textBoxGrade.ReadOnly = true;
			this.textBoxGrade.Size = new System.Drawing.Size(120, 19);
			this.textBoxGrade.TabIndex = 1;
			// 
			// textBoxSerial
			// 
			this.textBoxSerial.Location = new System.Drawing.Point(104, 32);
			this.textBoxSerial.Name = "textBoxSerial";
			this.textBoxSerial.ReadOnly = true;
			this.textBoxSerial.Size = new System.Drawing.Size(120, 19);
			this.textBoxSerial.TabIndex = 2;
			// 
			// textBoxCheck
			// 
			this.textBoxCheck.Location = new System.Drawing.Point(104, 56);
			this.textBoxCheck.Name = "textBoxCheck";
			this.textBoxCheck.ReadOnly = true;
			this.textBoxCheck.Size = new System.Drawing.Size(120, 19);
			this.textBoxCheck.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(128, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// FormExamStatus
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(232, 120);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOK,
																		  this.textBoxCheck,
																		  this.textBoxSerial,
																		  this.textBoxGrade,
																		  this.labelCheck,
																		  this.labelSerial,
																		  this.labelGrade});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormExamStatus";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Status";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Builds the result dialog of one examination from a ClassExam and a pass flag supplied by the
 * caller. The constructor calls InitializeComponent first because the loop and the two labels use
 * controls that method creates. It then visits each problem once, adding one row and counting the
 * rows whose answers match.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashCalc
{
	/// <summary>
	/// Shows the ten problems of an examination with the right and the given answers, the count
	/// right, and whether the examination was passed.
	/// </summary>
	public class FormExamResult : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewResult;
		private System.Windows.Forms.ColumnHeader columnHeaderNo;
		private System.Windows.Forms.ColumnHeader columnHeaderRight;
		private System.Windows.Forms.ColumnHeader columnHeaderUser;
		private System.Windows.Forms.ColumnHeader columnHeaderMark;
		private System.Windows.Forms.Label labelCount;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.Button buttonOK;

		public FormExamResult(ClassExam Exam, bool Pass)
		{
			int i;

			int Count = 0;

			InitializeComponent();

			for (i = 0; i < Exam.Property.Length; i++)
			{
				// Exact integer equality decides the mark; for example, a right answer of 152 with
				// a given answer of 125 shows Wrong.
				bool IsRight = (Exam.Property[i].UserAnswer == Exam.Property[i].RightAnswer);
				if (IsRight)
				{
					Count++;
				}
				listViewResult.Items.Add(new ListViewItem(new string[] {
					(i + 1).ToString(),
					Exam.Property[i].RightAnswer.ToString(),
					Exam.Property[i].UserAnswer.ToString(),
					IsRight ? "Right" : "Wrong"}));
			}

			// The total is the array length, which is ten for a ClassExam, giving text such as
			// "Right: 7 / 10".
			labelCount.Text = "Right: " + Count.ToString() + " / " + Exam.Property.Length.ToString();
			// Pass comes from the caller; this form does not derive it from Count.
			labelResult.Text = Pass ? "Passed" : "Failed";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewResult = new System.Windows.Forms.ListView();
			this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRight = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMark = new System.Windows.Forms.ColumnHeader();
			this.labelCount = new System.Windows.Forms.Label();
			this.labelResult = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewResult
			// 
			this.listViewResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeaderNo,
																							 this.columnHeaderRight,
																							 this.columnHeaderUser,
																							 this.columnHeaderMark});
			this.listViewResult.FullRowSelect = true;
			this.listViewResult.Location = new System.Drawing.Point(8, 8);
			this.listViewResult.Name = "listViewResult";
			this.listViewResult.Size = new System.Drawing.Size(280, 200);
			this.listViewResult.TabIndex = 1;
			this.listViewResult.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderNo
			// 
			this.columnHeaderNo.Text = "No.";
			this.columnHeaderNo.Width = 40;
			// 
			// columnHeaderRight
			// 
			this.columnHeaderRight.Text = "Answer";
			this.columnHeaderRight.Width = 80;
			// 
			// columnHeaderUser
			// 
			this.columnHeaderUser.Text = "Your Answer";
			this.columnHeaderUser.Width = 80;
			// 
			// columnHeaderMark
			// 
			this.columnHeaderMark.Text = "Result";
			this.columnHeaderMark.Width = 60;
			// 
			// labelCount
			// 
			this.labelCount.Location = new System.Drawing.Point(8, 216);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(136, 16);
			this.labelCount.TabIndex = 2;
			// 
			// labelResult
			// 
			this.labelResult.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.labelResult.Location = new System.Drawing.Point(152, 212);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(136, 20);
			this.labelResult.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(192, 240);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// FormExamResult
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(296, 272);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOK,
																		  this.labelResult,
																		  this.labelCount,
																		  this.listViewResult});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormExamResult";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Examination Result";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

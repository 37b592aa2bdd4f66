/*
 * A modal options dialog whose public properties read and write its controls, so a caller sets
 * them before showing the form and reads them back after it closes with OK or Cancel. The preview
 * label also stores the background color, text color and font, and the color and font buttons
 * change it directly. Font name, bold and italic are only held in the Work fields until the Load
 * handler builds the preview font, so they take effect only if set before the first show. The
 * bead-type radio buttons switch between the text-font controls and the image rod, bar and
 * bead-style controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashCalc
{
	/// <summary>
	/// Summary description for FormOption.
	/// </summary>
/////////////////////////////////////////////////////////////////////////////////////////////
// 定義
/////////////////////////////////////////////////////////////////////////////////////////////
	public class FormOption : System.Windows.Forms.Form
	{
/////////////////////////////////////////////////////////////////////////////////////////////
// メンバ変数
/////////////////////////////////////////////////////////////////////////////////////////////
		private bool WorkIsFontBold;
		/// <summary>
		/// With WorkIsFontBold, these hold the incoming font settings until FormOption_Load applies
		/// them; the matching getters read the live preview font instead, so a getter does not echo
		/// what its setter stored.
		/// </summary>
		private bool WorkIsFontItalic;
		private string WorkFontName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonText;
		private System.Windows.Forms.Label labelPreview;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox comboBoxDigit;
		private System.Windows.Forms.TextBox textBoxRow;
		private System.Windows.Forms.TextBox textBoxInterval;
		private System.Windows.Forms.CheckBox checkBoxSound;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.GroupBox groupBoxType;
		private System.Windows.Forms.RadioButton radioButtonText;
		private System.Windows.Forms.RadioButton radioButtonImage;
		private System.Windows.Forms.CheckBox checkBoxRod;
		private System.Windows.Forms.CheckBox checkBoxBar;
		private System.Windows.Forms.GroupBox groupBoxEffective;
		private System.Windows.Forms.RadioButton radioButtonEffectiveNone;
		private System.Windows.Forms.RadioButton radioButtonEffectiveSolid;
		private System.Windows.Forms.RadioButton radioButtonEffectiveLine;
		private System.Windows.Forms.GroupBox groupBoxInvalid;
		private System.Windows.Forms.RadioButton radioButtonInvalidLine;
		private System.Windows.Forms.RadioButton radioButtonInvalidSolid;
		private System.Windows.Forms.RadioButton radioButtonInvalidNone;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.TextBox textBoxFontScale;
		private System.Windows.Forms.Label labelFontScale;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// コンストラクタ
		public FormOption()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; when disposing is false
			// only the base class cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxDigit = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxRow = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxInterval = new System.Windows.Forms.TextBox();
			this.checkBoxSound = new System.Windows.Forms.CheckBox();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonText = new System.Windows.Forms.Button();
			this.labelPreview = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.groupBoxType = new System.Windows.Forms.GroupBox();
			this.radioButtonImage = new System.Windows.Forms.RadioButton();
			this.radioButtonText = new System.Windows.Forms.RadioButton();
			this.groupBoxEffective = new System.Windows.Forms.GroupBox();
			this.radioButtonEffectiveLine = new System.Windows.Forms.RadioButton();
			this.radioButtonEffectiveSolid = new System.Windows.Forms.RadioButton();
			this.radioButtonEffectiveNone = new System.Windows.Forms.RadioButton();
			this.checkBoxBar = new System.Windows.Forms.CheckBox();
			this.checkBoxRod = new System.Windows.Forms.CheckBox();
			this.groupBoxInvalid = new System.Windows.Forms.GroupBox();
			this.radioButtonInvalidLine = new System.Windows.Forms.RadioButton();
			this.radioButtonInvalidSolid = new System.Windows.Forms.RadioButton();
			this.radioButtonInvalidNone = new System.Windows.Forms.RadioButton();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.buttonFont = new System.Windows.Forms.Button();
			this.textBoxFontScale = new System.Windows.Forms.TextBox();
			this.labelFontScale = new System.Windows.Forms.Label();
			this.groupBoxType.SuspendLayout();
			this.groupBoxEffective.SuspendLayout();
			this.groupBoxInvalid.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Digit";
			// 
			// comboBoxDigit
			// 
			this.comboBoxDigit.Items.AddRange(new object[] {
															   "1",
															   "2",
															   "3",
															   "4",
															   "5",
															   "6",
															   "7",
															   "8"});
			this.comboBoxDigit.Location = new System.Drawing.Point(88, 8);
			this.comboBoxDigit.Name = "comboBoxDigit";
			this.comboBoxDigit.Size = new System.Drawing.Size(120, 20);
			this.comboBoxDigit.TabIndex = 0;
			this.comboBoxDigit.Text = "comboBox1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Row";
			// 
			// textBoxRow
			// 
			this.textBoxRow.Location = new System.Drawing.Point(88, 32);
			this.textBoxRow.Name = "textBoxRow";
			this.textBoxRow.Size = new System.Drawing.Size(120, 19);
			this.textBoxRow.TabIndex = 1;
			this.textBoxRow.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Interval[ms]";
			// 
			// textBoxInterval
			// 
			this.textBoxInterval.Location = new System.Drawing.Point(88, 56);
			this.textBoxInterval.Name = "textBoxInterval";
			this.textBoxInterval.Size = new System.Drawing.Size(120, 19);
			this.textBoxInterval.TabIndex = 2;
			this.textBoxInterval.Text = "textBox2";
			// 
			// checkBoxSound
			// 
			this.checkBoxSound.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxSound.Location = new System.Drawing.Point(8, 80);
			this.checkBoxSound.Name = "checkBoxSound";
			this.checkBoxSound.TabIndex = 3;
			this.checkBoxSound.Text = "Sound";
			// 
			// buttonBack
			// 
			this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonBack.Location = new System.Drawing.Point(8, 184);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(120, 24);
			this.buttonBack.TabIndex = 5;
			this.buttonBack.Text = "Back...";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonText
			// 
			this.buttonText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonText.Location = new System.Drawing.Point(8, 208);
			this.buttonText.Name = "buttonText";
			this.buttonText.Size = new System.Drawing.Size(120, 24);
			this.buttonText.TabIndex = 6;
			this.buttonText.Text = "Text...";
			this.buttonText.Click += new System.EventHandler(this.buttonText_Click);
			// 
			// labelPreview
			// 
			this.labelPreview.BackColor = System.Drawing.Color.Blue;
			this.labelPreview.Font = new System.Drawing.Font("MS UI Gothic", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelPreview.ForeColor = System.Drawing.Color.White;
			this.labelPreview.Location = new System.Drawing.Point(136, 184);
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.Size = new System.Drawing.Size(72, 72);
			this.labelPreview.TabIndex = 9;
			this.labelPreview.Text = "0";
			this.labelPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(8, 448);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(112, 448);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "Cancel";
			// 
			// groupBoxType
			// 
			this.groupBoxType.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.radioButtonImage,
																					   this.radioButtonText});
			this.groupBoxType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.groupBoxType.Location = new System.Drawing.Point(8, 104);
			this.groupBoxType.Name = "groupBoxType";
			this.groupBoxType.Size = new System.Drawing.Size(200, 72);
			this.groupBoxType.TabIndex = 4;
			this.groupBoxType.TabStop = false;
			this.groupBoxType.Text = "Bead Type";
			// 
			// radioButtonImage
			// 
			this.radioButtonImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonImage.Location = new System.Drawing.Point(8, 40);
			this.radioButtonImage.Name = "radioButtonImage";
			this.radioButtonImage.TabIndex = 1;
			this.radioButtonImage.Text = "Image";
			this.radioButtonImage.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
			// 
			// radioButtonText
			// 
			this.radioButtonText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonText.Location = new System.Drawing.Point(8, 16);
			this.radioButtonText.Name = "radioButtonText";
			this.radioButtonText.TabIndex = 0;
			this.radioButtonText.Text = "Text";
			this.radioButtonText.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
			// 
			// groupBoxEffective
			// 
			this.groupBoxEffective.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.radioButtonEffectiveLine,
																							this.radioButtonEffectiveSolid,
																							this.radioButtonEffectiveNone});
			this.groupBoxEffective.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.groupBoxEffective.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBoxEffective.Location = new System.Drawing.Point(8, 344);
			this.groupBoxEffective.Name = "groupBoxEffective";
			this.groupBoxEffective.Size = new System.Drawing.Size(96, 96);
			this.groupBoxEffective.TabIndex = 11;
			this.groupBoxEffective.TabStop = false;
			this.groupBoxEffective.Text = "Effective Bead";
			// 
			// radioButtonEffectiveLine
			// 
			this.radioButtonEffectiveLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonEffectiveLine.Location = new System.Drawing.Point(8, 64);
			this.radioButtonEffectiveLine.Name = "radioButtonEffectiveLine";
			this.radioButtonEffectiveLine.Size = new System.Drawing.Size(48, 24);
			this.radioButtonEffectiveLine.TabIndex = 2;
			this.radioButtonEffectiveLine.Text = "Line";
			// 
			// radioButtonEffectiveSolid
			// 
			this.radioButtonEffectiveSolid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonEffectiveSolid.Location = new System.Drawing.Point(8, 40);
			this.radioButtonEffectiveSolid.Name = "radioButtonEffectiveSolid";
			this.radioButtonEffectiveSolid.Size = new System.Drawing.Size(48, 24);
			this.radioButtonEffectiveSolid.TabIndex = 1;
			this.radioButtonEffectiveSolid.Text = "Solid";
			// 
			// radioButtonEffectiveNone
			// 
			this.radioButtonEffectiveNone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonEffectiveNone.Location = new System.Drawing.Point(8, 16);
			this.radioButtonEffectiveNone.Name = "radioButtonEffectiveNone";
			this.radioButtonEffectiveNone.Size = new System.Drawing.Size(48, 24);
			this.radioButtonEffectiveNone.TabIndex = 0;
			this.radioButtonEffectiveNone.Text = "None";
			// 
			// checkBoxBar
			// 
			this.checkBoxBar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxBar.Location = new System.Drawing.Point(8, 312);
			this.checkBoxBar.Name = "checkBoxBar";
			this.checkBoxBar.Size = new System.Drawing.Size(40, 24);
			this.checkBoxBar.TabIndex = 10;
			this.checkBoxBar.Text = "Bar";
			// 
			// checkBoxRod
			// 
			this.checkBoxRod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxRod.Location = new System.Drawing.Point(8, 288);
			this.checkBoxRod.Name = "checkBoxRod";
			this.checkBoxRod.Size = new System.Drawing.Size(40, 24);
			this.checkBoxRod.TabIndex = 9;
			this.checkBoxRod.Text = "Rod";
			// 
			// groupBoxInvalid
			// 
			this.groupBoxInvalid.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.radioButtonInvalidLine,
																						  this.radioButtonInvalidSolid,
																						  this.radioButtonInvalidNone});
			this.groupBoxInvalid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.groupBoxInvalid.Location = new System.Drawing.Point(112, 344);
			this.groupBoxInvalid.Name = "groupBoxInvalid";
			this.groupBoxInvalid.Size = new System.Drawing.Size(96, 96);
			this.groupBoxInvalid.TabIndex = 12;
			this.groupBoxInvalid.TabStop = false;
			this.groupBoxInvalid.Text = "Invalid Bead";
			// 
			// radioButtonInvalidLine
			// 
			this.radioButtonInvalidLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonInvalidLine.Location = new System.Drawing.Point(8, 64);
			this.radioButtonInvalidLine.Name = "radioButtonInvalidLine";
			this.radioButtonInvalidLine.Size = new System.Drawing.Size(48, 24);
			this.radioButtonInvalidLine.TabIndex = 2;
			this.radioButtonInvalidLine.Text = "Line";
			// 
			// radioButtonInvalidSolid
			// 
			this.radioButtonInvalidSolid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonInvalidSolid.Location = new System.Drawing.Point(8, 40);
			this.radioButtonInvalidSolid.Name = "radioButtonInvalidSolid";
			this.radioButtonInvalidSolid.Size = new System.Drawing.Size(48, 24);
			this.radioButtonInvalidSolid.TabIndex = 1;
			this.radioButtonInvalidSolid.Text = "Solid";
			// 
			// radioButtonInvalidNone
			// 
			this.radioButtonInvalidNone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonInvalidNone.Location = new System.Drawing.Point(8, 16);
			this.radioButtonInvalidNone.Name = "radioButtonInvalidNone";
			this.radioButtonInvalidNone.Size = new System.Drawing.Size(48, 24);
			this.radioButtonInvalidNone.TabIndex = 0;
			this.radioButtonInvalidNone.Text = "None";
			// 
			// buttonFont
			// 
			this.buttonFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonFont.Location = new System.Drawing.Point(8, 232);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(120, 24);
			this.buttonFont.TabIndex = 7;
			this.buttonFont.Text = "Font...";
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// textBoxFontScale
			// 
			this.textBoxFontScale.Location = new System.Drawing.Point(88, 264);
			this.textBoxFontScale.Name = "textBoxFontScale";
			this.textBoxFontScale.Size = new System.Drawing.Size(120, 19);
			this.textBoxFontScale.TabIndex = 8;
			this.textBoxFontScale.Text = "textBox1";
			// 
			// labelFontScale
			// 
			this.labelFontScale.Location = new System.Drawing.Point(8, 264);
			this.labelFontScale.Name = "labelFontScale";
			this.labelFontScale.Size = new System.Drawing.Size(72, 16);
			this.labelFontScale.TabIndex = 2;
			this.labelFontScale.Text = "Text Scale";
			// 
			// FormOption
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(218, 480);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonFont,
																		  this.groupBoxType,
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.checkBoxSound,
																		  this.textBoxInterval,
																		  this.textBoxRow,
																		  this.label3,
																		  this.label2,
																		  this.comboBoxDigit,
																		  this.label1,
																		  this.labelPreview,
																		  this.buttonText,
																		  this.buttonBack,
																		  this.groupBoxInvalid,
																		  this.checkBoxBar,
																		  this.checkBoxRod,
																		  this.groupBoxEffective,
																		  this.textBoxFontScale,
																		  this.labelFontScale});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOption";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Option";
			this.Load += new System.EventHandler(this.FormOption_Load);
			this.groupBoxType.ResumeLayout(false);
			this.groupBoxEffective.ResumeLayout(false);
			this.groupBoxInvalid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// 背景色変更ダイアログ表示
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// colorDialog1 serves both color buttons and keeps its Color between showings, so it
			// opens on the last color chosen with either button.
			if( colorDialog1.ShowDialog()==DialogResult.OK ){
				labelPreview.BackColor=colorDialog1.Color;
			}
		}

		// 文字色変更ダイアログ表示
		private void buttonText_Click(object sender, System.EventArgs e)
		{
			if( colorDialog1.ShowDialog()==DialogResult.OK ){
				labelPreview.ForeColor=colorDialog1.Color;
			}
		}

		// フオント変更ダイアログ表示
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			if( fontDialog1.ShowDialog()==DialogResult.OK ){
				// Only the chosen name and style are kept; the dialog's size is replaced by 48
				// points so the preview keeps the designer size.
				labelPreview.Font=new System.Drawing.Font(fontDialog1.Font.Name,48,fontDialog1.Font.Style);
			}
		}

		// ロード時
		private void FormOption_Load(object sender, System.EventArgs e)
		{
			// 強制フォント指定
			if( WorkIsFontBold==true && WorkIsFontItalic==true ){
				// The four conditions cover every bold and italic combination, so exactly one
				// branch rebuilds the preview font at 48 points.
				labelPreview.Font=new System.Drawing.Font(WorkFontName,48,FontStyle.Bold | FontStyle.Italic);
			}
			if( WorkIsFontBold==false && WorkIsFontItalic==true ){
				labelPreview.Font=new System.Drawing.Font(WorkFontName,48,FontStyle.Italic);
			}
			if( WorkIsFontBold==true && WorkIsFontItalic==false ){
				labelPreview.Font=new System.Drawing.Font(WorkFontName,48,FontStyle.Bold);
			}

			if( WorkIsFontBold==false && WorkIsFontItalic==false ){
				labelPreview.Font=new System.Drawing.Font(WorkFontName,48);
			}

		}

		// RadioButton
		private void radioButtonText_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both buttons raise this event, so a change of either one, also the first check on a
			// fresh form, sets the controls. If neither button is checked, no control changes state.
			if( radioButtonText.Checked==true ){
				buttonFont.Enabled=true;
				labelFontScale.Enabled=true;
				textBoxFontScale.Enabled=true;
				checkBoxRod.Enabled=false;
				checkBoxBar.Enabled=false;
				groupBoxEffective.Enabled=false;
				groupBoxInvalid.Enabled=false;
			}

			if( radioButtonImage.Checked==true ){
				buttonFont.Enabled=false;
				labelFontScale.Enabled=false;
				textBoxFontScale.Enabled=false;
				checkBoxRod.Enabled=true;
				checkBoxBar.Enabled=true;
				groupBoxEffective.Enabled=true;
				groupBoxInvalid.Enabled=true;
			}
		}

		// ------------プロパティ---------
		// フレーム数
		public int Digit
		{
			get
			{
				// Returns the selected index, not the item text: item "1" is index 0, so Digit = 3
				// selects "4" and reads back 3. With nothing selected it returns 1; the setter
				// also takes an index, and one outside 0 to 7 throws ArgumentOutOfRangeException.
				if( comboBoxDigit.SelectedIndex>=0 ){
					return comboBoxDigit.SelectedIndex;
				}
				return 1;
			}
			set
			{
				comboBoxDigit.SelectedIndex=value;
			}
		}

		// ビーズ数 桁
		public int Row
		{
			get
			{
				int iTmp=10;
				try
				{
					// Text that fails to parse, including overflow, leaves the default 10; a
					// parsed value below 1 is raised to 1, so "abc" gives 10 and "-5" gives 1.
					iTmp=int.Parse(textBoxRow.Text);
				}catch(Exception){}
				if( iTmp<1 ){ iTmp=1; }
				return iTmp;
			}
			set
			{
				textBoxRow.Text=value.ToString();
			}
		}

		// Intarval
		public int Interval
		{
			get
			{
				int iTmp=500;
				try
				{
					// Same rule as Row with a default of 500: "x" gives 500, "0" gives 1.
					iTmp=int.Parse(textBoxInterval.Text);
				}catch(Exception){}
				if( iTmp<1 ){ iTmp=1; }
				return iTmp;
			}
			set
			{
				textBoxInterval.Text=value.ToString();
			}
		}

		// Sound
		public bool Sound
		{
			get
			{
				return checkBoxSound.Checked;
			}
			set
			{
				checkBoxSound.Checked=value;
			}
		}

		// Sureen Background Color
		public Color SGBackColor
		{
			get
			{
				// The preview label is the only store for this color; buttonBack_Click changes it
				// too.
				return labelPreview.BackColor;
			}
			set
			{
				labelPreview.BackColor=value;
			}
		}
		
		// Sureen Text Color
		public Color SGTextColor
		{
			get
			{
				return labelPreview.ForeColor;
			}
			set
			{
				labelPreview.ForeColor=value;
			}
		}

		// isRod
		public bool IsRod
		{
			get
			{
				return checkBoxRod.Checked;
			}
			set
			{
				checkBoxRod.Checked=value;
			}
		}

		// Is Bar
		public bool IsBar
		{
			get
			{
				return checkBoxBar.Checked;
			}
			set
			{
				checkBoxBar.Checked=value;
			}
		}

		// IsBold
		public bool IsFontBold
		{
			get
			{
				// Reflects whichever came last, the style applied in FormOption_Load or a later
				// font dialog choice.
				return labelPreview.Font.Bold;
			}
			set
			{
				WorkIsFontBold=value;
			}
		}

		// IsItalic
		public bool IsFontItalic
		{
			get
			{
				return labelPreview.Font.Italic;
			}
			set
			{
				WorkIsFontItalic=value;
			}
		}

		// FontName
		public string FontName
		{
			get
			{
				return labelPreview.Font.Name;
			}
			set
			{
				WorkFontName=value;
			}
		}

		// Font Scale
		public double FontScale
		{
			get
			{
				double dbTmp=0.35;
				try
				{
					// No range check here: unparseable text gives 0.35, while "0" or a negative
					// number passes through. Parse and the setter's ToString both use the current
					// culture, so a set value reads back the same.
					dbTmp=double.Parse(textBoxFontScale.Text);
				}catch(Exception){}
				return dbTmp;
			}
			set
			{
				textBoxFontScale.Text=value.ToString();
			}
		}

		// TypeBead
		public int TypeBead
		{
			get
			{
				int iTmp=0;
				// If neither button is checked the result stays 0. Setting a button fires
				// radioButtonText_CheckedChanged, which updates the enabled controls; values other
				// than 0 and 1 leave the selection unchanged.
				if( radioButtonText.Checked==true ){
					iTmp=0;
				}
				if( radioButtonImage.Checked==true ){
					iTmp=1;
				}
				return iTmp;
			}
			set
			{
				switch(value){
					case 0: radioButtonText.Checked=true; break;
					case 1: radioButtonImage.Checked=true; break;
				}
			}
		}

		// TypeEffectiveBead
		public int TypeEffectiveBead
		{
			get
			{
				int iTmp=0;
				// The three buttons share one group, so at most one is checked; with none checked
				// the result is 0, the same as None.
				if( radioButtonEffectiveNone.Checked==true ){
					iTmp=0;
				}
				if( radioButtonEffectiveSolid.Checked==true ){
					iTmp=1;
				}
				if( radioButtonEffectiveLine.Checked==true ){
					iTmp=2;
				}
				return iTmp;
			}
			set
			{
				switch( value )
				{
					case 0: radioButtonEffectiveNone.Checked=true; break;
					case 1: radioButtonEffectiveSolid.Checked=true; break;
					case 2: radioButtonEffectiveLine.Checked=true; break;
				}
			}
		}

		// TypeInvalidBead
		public int TypeInvalidBead
		{
			get
			{
				int iTmp=0;
				if( radioButtonInvalidNone.Checked==true ){
					iTmp=0;
				}
				if( radioButtonInvalidSolid.Checked==true ){
					iTmp=1;
				}
				if( radioButtonInvalidLine.Checked==true ){
					iTmp=2;
				}
				return iTmp;
			}
			set
			{
				// Values outside 0 to 2 match no case and leave the current selection as it is.
				switch( value )
				{
					case 0: radioButtonInvalidNone.Checked=true; break;
					case 1: radioButtonInvalidSolid.Checked=true; break;
					case 2: radioButtonInvalidLine.Checked=true; break;
				}
			}
		}
	}
}

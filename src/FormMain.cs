/*
 * Runs a flash mental-arithmetic trainer window with three modes chosen from the Run menu: flash
 * practice, graded examinations and a free lesson pad. Each number is shown either as text in
 * labelNumber or, when TypeBead is 1, as abacus beads drawn through TI into the off-screen bmp
 * that the picture box paints. Flash practice advances through DoFlash on key presses and left
 * clicks while timer1 shows the numbers. An exam runs timer3's countdown, then timer2's numbers,
 * then an answer dialog, ten times over. Settings and exam progress are read from an XML file in
 * the constructor and written back when the window closes, and the level reached is guarded by a
 * check code from ModPower that FormMain_Load verifies.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace FlashCalc
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings file kept beside the executable; WriteParameter also uses this text as the XML
		/// root element name, which ReadParameter never checks.
		/// </summary>
		private const string ParameterFile = "Parameter.xml";

		/// <summary>
		/// Abacus geometry is in field units that TI maps to pixels; this is one bead's full height
		/// and the step between stacked lower beads.
		/// </summary>
		public const double BeadHeight = 7.5;

		/// <summary>
		/// Width of one rod column; columns sit this far apart and a bead is this wide at scale 1.
		/// </summary>
		public const double FrameWidth = 14.0;

		/// <summary>
		/// Height of a drawn rod, and the field's height set in SetTypeBead.
		/// </summary>
		public const double FrameHeight = 49.5;
		
		/// <summary>
		/// Upper bead centre heights, negated when drawn: GotamaBase0 when the digit is below 5,
		/// GotamaBase1 when the bead counts 5.
		/// </summary>
		public const double GotamaBase0 = 3.75;

		public const double GotamaBase1 = 7.75;

		/// <summary>
		/// First lower bead height for counted beads (TitamaBase0) and for uncounted ones
		/// (TitamaBase1); further beads follow at steps of BeadHeight, so the 5-unit difference
		/// opens a gap between the two groups.
		/// </summary>
		public const double TitamaBase0 = 18.25;

		public const double TitamaBase1 = 23.25;

		/// <summary>
		/// The bar is a strip BarWidth thick drawn at -BarBase across all columns.
		/// </summary>
		public const double BarWidth = 3.0;

		public const double BarBase = 11.5;

		/// <summary>
		/// Each rod is a strip RodWidth wide centred on its column.
		/// </summary>
		public const double RodWidth = 3.0;

		/// <summary>
		/// These defaults are applied only when ReadParameter fails; FONT_NAME_DEFAULT also sets
		/// the label's designer font.
		/// </summary>
		private const int FLASH_DIGIT_DEFAULT = 2;

		private const int FLASH_ROW_DEFAULT = 10;

		private const int FLASH_INTERVAL_DEFAULT = 500;

		private const bool FLASH_SOUND_DEFAULT = true;

		private const bool IS_ROD_DEFAULT = true;

		private const bool IS_BAR_DEFAULT = true;

		private const bool IS_FONT_BOLD_DEFAULT = true;

		private const bool IS_FONT_ITALIC_DEFAULT = false;

		private const string FONT_NAME_DEFAULT = "MS UI Gothic";

		private const double FONT_SCALE_DEFAULT = 0.35;

		private const int TYPE_EFFECTIVE_BEAD_DEFAULT = 1;

		private const int TYPE_INVALID_BEAD_DEFAULT = 2;

		private const int TYPE_BEAD_DEFAULT = 0;

		/// <summary>
		/// Exponent and modulus passed to ModPower whenever CheckCode is made or checked.
		/// </summary>
		private const ulong KEY_B = 2639012070;

		private const ulong KEY_N = 4226668037;
		
		/// <summary>
		/// Off-screen image for the bead view: every drawing method paints into it and
		/// pictureBoxMain_Paint copies it to the screen.
		/// </summary>
		static Bitmap bmp = null;

		/// <summary>
		/// Maps field coordinates to pixels of pictureBoxMain; its field is set in SetTypeBead.
		/// </summary>
		ClassTransImage TI;

		/// <summary>
		/// Holds the right and user answers of the ten exam problems, indexed by CountExam.
		/// </summary>
		ClassExam Exam;

		/// <summary>
		/// Source of every flashed and exam number, seeded once in the constructor.
		/// </summary>
		ClassMersenneTwister MT;

		/// <summary>
		/// 0 is flash, 1 examination, 2 lesson; set by the Mode menu and read by the key and mouse
		/// handlers.
		/// </summary>
		private int RunMode = 0;

		/// <summary>
		/// Digits per flashed number, which is also the number of rod columns the bead field is
		/// sized for.
		/// </summary>
		private int FlashDigit;

		/// <summary>
		/// How many numbers one flash run shows.
		/// </summary>
		private int FlashRow;

		/// <summary>
		/// State read by DoFlash: 0 idle, 1 running, 2 stopped or finished, 3 answer shown.
		/// </summary>
		private int FlashMode = 0;

		/// <summary>
		/// Settings from here to TypeBead are loaded by ReadParameter, edited in the option dialog
		/// and saved by WriteParameter.
		/// </summary>
		private bool FlashSound;

		private bool IsRod;

		private bool IsBar;

		private bool IsFontBold;

		private bool IsFontItalic;

		private string FontName;

		private double FontScale;

		/// <summary>
		/// Bead styles for counted (effective) and uncounted (invalid) beads: 0 not drawn, 1
		/// filled, 2 filled and then overdrawn at 0.9 scale in the back colour, which leaves an
		/// outline.
		/// </summary>
		private int TypeEffectiveBead;

		private int TypeInvalidBead;

		/// <summary>
		/// 0 shows numbers as text in labelNumber, 1 draws them as beads in pictureBoxMain.
		/// </summary>
		private int TypeBead;

		/// <summary>
		/// Running sum of the numbers flashed so far, shown when the run is answered.
		/// </summary>
		private int FlashAnswer;

		/// <summary>
		/// Count of numbers shown in the current flash run, compared with FlashRow.
		/// </summary>
		private int FlashIndex;

		/// <summary>
		/// Count of numbers shown in the current exam problem, compared with ExamRow.
		/// </summary>
		private int ExamIndex;

		private int ExamAnswer;

		private int ExamRow;

		private int ExamDigit;

		/// <summary>
		/// Best rank reached, where lower is higher. 31 means no exam passed; a pass sets it to the
		/// level's ExamChallengeLevel, 25 for 10th kyu down to 6 for 10th dan.
		/// </summary>
		private int ExamLevel = 31;

		/// <summary>
		/// Level a pass of the running exam would award.
		/// </summary>
		private int ExamChallengeLevel;

		/// <summary>
		/// Countdown value timer3 shows before each problem.
		/// </summary>
		private int CountStart;

		/// <summary>
		/// Index of the current exam problem, 0 to 9.
		/// </summary>
		private int CountExam;

		/// <summary>
		/// Problems answered right in this exam; 8 or more is a pass.
		/// </summary>
		private int CountCorrect;

		/// <summary>
		/// Characters typed in lesson mode since the last Enter.
		/// </summary>
		private string LessonBuffer = "";

		/// <summary>
		/// Window size, state and border saved on entering full screen and put back on leaving it.
		/// </summary>
		private System.Drawing.Size prevFormSize;

		private System.Windows.Forms.FormWindowState prevFormState;

		private System.Windows.Forms.FormBorderStyle prevFormStyle;

		/// <summary>
		/// Random identifier made on first run; 0 means none yet. Shifted left 5 bits with
		/// ExamLevel in the low bits, it is the value whose ModPower result must equal CheckCode.
		/// </summary>
		private ulong SerialNumber = 0;

		private ulong CheckCode = 0;

		private System.Windows.Forms.MenuItem menuItemRun;

		private System.Windows.Forms.MenuItem menuItemRunMode;

		private System.Windows.Forms.MenuItem menuItem1;

		private System.Windows.Forms.MenuItem menuItemRunModeF;

		private System.Windows.Forms.MenuItem menuItemRunModeL;

		private System.Windows.Forms.MenuItem menuItemLevel10D;

		private System.Windows.Forms.MenuItem menuItemLevel9D;

		private System.Windows.Forms.MenuItem menuItemLevel8D;

		private System.Windows.Forms.MenuItem menuItemLevel7D;

		private System.Windows.Forms.MenuItem menuItemLevel6D;

		private System.Windows.Forms.MenuItem menuItemLevel5D;

		private System.Windows.Forms.MenuItem menuItemLevel4D;

		private System.Windows.Forms.MenuItem menuItemLevel3D;

		private System.Windows.Forms.MenuItem menuItemLevel2D;

		private System.Windows.Forms.MenuItem menuItemLevel1D;

		private System.Windows.Forms.MenuItem menuItemLevel1K;

		private System.Windows.Forms.MenuItem menuItemLevel2K;

		private System.Windows.Forms.MenuItem menuItemLevel3K;

		private System.Windows.Forms.MenuItem menuItemLevel4K;

		private System.Windows.Forms.MenuItem menuItemLevel5K;

		private System.Windows.Forms.MenuItem menuItemLevel6K;

		private System.Windows.Forms.MenuItem menuItemLevel7K;

		private System.Windows.Forms.MenuItem menuItemLevel8K;

		private System.Windows.Forms.MenuItem menuItemLevel9K;

		private System.Windows.Forms.MenuItem menuItemLevel10K;

		private System.Windows.Forms.MenuItem menuItemRunModeE;

		/// <summary>
		/// Shows every exam number after the first; ExamStart sets its interval for each exam.
		/// </summary>
		private System.Windows.Forms.Timer timer2;

		private System.Windows.Forms.MenuItem menuItemRunExam;

		/// <summary>
		/// Counts down once a second before each exam problem, then hands over to timer2.
		/// </summary>
		private System.Windows.Forms.Timer timer3;

		private System.Windows.Forms.MenuItem menuItem2;

		private System.Windows.Forms.MenuItem menuItemFileStatus;

		/// <summary>
		/// Text view of the numbers; its colours also serve the bead view, as DrawClear fills bmp
		/// with its BackColor.
		/// </summary>
		private System.Windows.Forms.Label labelNumber;

		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.MenuItem menuItemFile;

		private System.Windows.Forms.MenuItem menuItemExit;

		private System.Windows.Forms.MenuItem menuItemOption;

		private System.Windows.Forms.MenuItem menuItemHelp;

		private System.Windows.Forms.MenuItem menuItemHelpVer;

		/// <summary>
		/// Shows each flash number; its interval is the flash speed setting.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		private System.Windows.Forms.MenuItem menuItemFullScreen;

		/// <summary>
		/// Bead view; it only paints bmp and starts DoFlash on left clicks.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxMain;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;

		/// <summary>
		/// Order matters: bmp and TI must exist and the settings must be read before SetTypeBead,
		/// which replaces bmp and sets TI's field from FlashDigit and TypeBead.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();

			// Only used to seed MT.
			Random R = new Random();

			bmp = new Bitmap(pictureBoxMain.Width, pictureBoxMain.Height);

			Exam = new ClassExam();

			TI = new ClassTransImage(pictureBoxMain);
			TI.Margin = 100;

			MT = new ClassMersenneTwister();
			MT.Sgenrand((uint)R.Next(int.MaxValue));

			ReadParameter();
			InitializeFlash();
			SetTypeBead();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.labelNumber = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemFullScreen = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileStatus = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemRun = new System.Windows.Forms.MenuItem();
			this.menuItemRunMode = new System.Windows.Forms.MenuItem();
			this.menuItemRunModeF = new System.Windows.Forms.MenuItem();
			this.menuItemRunModeE = new System.Windows.Forms.MenuItem();
			this.menuItemRunModeL = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemRunExam = new System.Windows.Forms.MenuItem();
			this.menuItemLevel10K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel9K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel8K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel7K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel6K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel5K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel4K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel3K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel2K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel1K = new System.Windows.Forms.MenuItem();
			this.menuItemLevel1D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel2D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel3D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel4D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel5D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel6D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel7D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel8D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel9D = new System.Windows.Forms.MenuItem();
			this.menuItemLevel10D = new System.Windows.Forms.MenuItem();
			this.menuItemOption = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpVer = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pictureBoxMain = new System.Windows.Forms.PictureBox();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelNumber
			// 
			this.labelNumber.BackColor = System.Drawing.Color.Blue;
			this.labelNumber.ContextMenu = this.contextMenu1;
			this.labelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNumber.Font = new System.Drawing.Font(FONT_NAME_DEFAULT, 240F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelNumber.ForeColor = System.Drawing.Color.White;
			this.labelNumber.Location = new System.Drawing.Point(0, 0);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(792, 545);
			this.labelNumber.TabIndex = 0;
			this.labelNumber.Text = "labelNumber";
			this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelNumber_MouseDown);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFullScreen});
			// 
			// menuItemFullScreen
			// 
			this.menuItemFullScreen.Index = 0;
			this.menuItemFullScreen.Text = "&Full Screen";
			this.menuItemFullScreen.Click += new System.EventHandler(this.menuItemFullScreen_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemRun,
            this.menuItemOption,
            this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFileStatus,
            this.menuItem2,
            this.menuItemExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileStatus
			// 
			this.menuItemFileStatus.Index = 0;
			this.menuItemFileStatus.Text = "&Status...";
			this.menuItemFileStatus.Click += new System.EventHandler(this.menuItemFileStatus_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 2;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemRun
			// 
			this.menuItemRun.Index = 1;
			this.menuItemRun.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRunMode,
            this.menuItem1,
            this.menuItemRunExam});
			this.menuItemRun.Text = "&Run";
			// 
			// menuItemRunMode
			// 
			this.menuItemRunMode.Index = 0;
			this.menuItemRunMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRunModeF,
            this.menuItemRunModeE,
            this.menuItemRunModeL});
			this.menuItemRunMode.Text = "&Mode";
			// 
			// menuItemRunModeF
			// 
			this.menuItemRunModeF.Checked = true;
			this.menuItemRunModeF.Index = 0;
			this.menuItemRunModeF.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.menuItemRunModeF.Text = "&Flash Mental Calculation";
			this.menuItemRunModeF.Click += new System.EventHandler(this.menuItemRunModeF_Click);
			// 
			// menuItemRunModeE
			// 
			this.menuItemRunModeE.Index = 1;
			this.menuItemRunModeE.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.menuItemRunModeE.Text = "&Examination";
			this.menuItemRunModeE.Click += new System.EventHandler(this.menuItemRunModeE_Click);
			// 
			// menuItemRunModeL
			// 
			this.menuItemRunModeL.Index = 2;
			this.menuItemRunModeL.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.menuItemRunModeL.Text = "&Lesson";
			this.menuItemRunModeL.Click += new System.EventHandler(this.menuItemRunModeL_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// menuItemRunExam
			// 
			this.menuItemRunExam.Enabled = false;
			this.menuItemRunExam.Index = 2;
			this.menuItemRunExam.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLevel10K,
            this.menuItemLevel9K,
            this.menuItemLevel8K,
            this.menuItemLevel7K,
            this.menuItemLevel6K,
            this.menuItemLevel5K,
            this.menuItemLevel4K,
            this.menuItemLevel3K,
            this.menuItemLevel2K,
            this.menuItemLevel1K,
            this.menuItemLevel1D,
            this.menuItemLevel2D,
            this.menuItemLevel3D,
            this.menuItemLevel4D,
            this.menuItemLevel5D,
            this.menuItemLevel6D,
            this.menuItemLevel7D,
            this.menuItemLevel8D,
            this.menuItemLevel9D,
            this.menuItemLevel10D});
			this.menuItemRunExam.Text = "&Examination";
			// 
			// menuItemLevel10K
			// 
			this.menuItemLevel10K.Index = 0;
			this.menuItemLevel10K.Text = "10th kyu";
			this.menuItemLevel10K.Click += new System.EventHandler(this.menuItemLevel10K_Click);
			// 
			// menuItemLevel9K
			// 
			this.menuItemLevel9K.Index = 1;
			this.menuItemLevel9K.Text = "9th kyu";
			this.menuItemLevel9K.Click += new System.EventHandler(this.menuItemLevel9K_Click);
			// 
			// menuItemLevel8K
			// 
			this.menuItemLevel8K.Index = 2;
			this.menuItemLevel8K.Text = "8th kyu";
			this.menuItemLevel8K.Click += new System.EventHandler(this.menuItemLevel8K_Click);
			// 
			// menuItemLevel7K
			// 
			this.menuItemLevel7K.Index = 3;
			this.menuItemLevel7K.Text = "7th kyu";
			this.menuItemLevel7K.Click += new System.EventHandler(this.menuItemLevel7K_Click);
			// 
			// menuItemLevel6K
			// 
			this.menuItemLevel6K.Index = 4;
			this.menuItemLevel6K.Text = "6th kyu";
			this.menuItemLevel6K.Click += new System.EventHandler(this.menuItemLevel6K_Click);
			// 
			// menuItemLevel5K
			// 
			this.menuItemLevel5K.Index = 5;
			this.menuItemLevel5K.Text = "5th kyu";
			this.menuItemLevel5K.Click += new System.EventHandler(this.menuItemLevel5K_Click);
			// 
			// menuItemLevel4K
			// 
			this.menuItemLevel4K.Index = 6;
			this.menuItemLevel4K.Text = "4th kyu";
			this.menuItemLevel4K.Click += new System.EventHandler(this.menuItemLevel4K_Click);
			// 
			// menuItemLevel3K
			// 
			this.menuItemLevel3K.Index = 7;
			this.menuItemLevel3K.Text = "3rd kyu";
			this.menuItemLevel3K.Click += new System.EventHandler(this.menuItemLevel3K_Click);
			// 
			// menuItemLevel2K
			// 
			this.menuItemLevel2K.Index = 8;
			this.menuItemLevel2K.Text = "2nd kyu";
			this.menuItemLevel2K.Click += new System.EventHandler(this.menuItemLevel2K_Click);
			// 
			// menuItemLevel1K
			// 
			this.menuItemLevel1K.Index = 9;
			this.menuItemLevel1K.Text = "1st kyu";
			this.menuItemLevel1K.Click += new System.EventHandler(this.menuItemLevel1K_Click);
			// 
			// menuItemLevel1D
			// 
			this.menuItemLevel1D.Index = 10;
			this.menuItemLevel1D.Text = "1st dan";
			this.menuItemLevel1D.Click += new System.EventHandler(this.menuItemLevel1D_Click);
			// 
			// menuItemLevel2D
			// 
			this.menuItemLevel2D.Index = 11;
			this.menuItemLevel2D.Text = "2nd dan";
			this.menuItemLevel2D.Click += new System.EventHandler(this.menuItemLevel2D_Click);
			// 
			// menuItemLevel3D
			// 
			this.menuItemLevel3D.Index = 12;
			this.menuItemLevel3D.Text = "3rd dan";
			this.menuItemLevel3D.Click += new System.EventHandler(this.menuItemLevel3D_Click);
			// 
			// menuItemLevel4D
			// 
			this.menuItemLevel4D.Index = 13;
			this.menuItemLevel4D.Text = "4th dan";
			this.menuItemLevel4D.Click += new System.EventHandler(this.menuItemLevel4D_Click);
			// 
			// menuItemLevel5D
			// 
			this.menuItemLevel5D.Index = 14;
			this.menuItemLevel5D.Text = "5th dan";
			this.menuItemLevel5D.Click += new System.EventHandler(this.menuItemLevel5D_Click);
			// 
			// menuItemLevel6D
			// 
			this.menuItemLevel6D.Index = 15;
			this.menuItemLevel6D.Text = "6th dan";
			this.menuItemLevel6D.Click += new System.EventHandler(this.menuItemLevel6D_Click);
			// 
			// menuItemLevel7D
			// 
			this.menuItemLevel7D.Index = 16;
			this.menuItemLevel7D.Text = "7th dan";
			this.menuItemLevel7D.Click += new System.EventHandler(this.menuItemLevel7D_Click);
			// 
			// menuItemLevel8D
			// 
			this.menuItemLevel8D.Index = 17;
			this.menuItemLevel8D.Text = "8th dan";
			this.menuItemLevel8D.Click += new System.EventHandler(this.menuItemLevel8D_Click);
			// 
			// menuItemLevel9D
			// 
			this.menuItemLevel9D.Index = 18;
			this.menuItemLevel9D.Text = "9th dan";
			this.menuItemLevel9D.Click += new System.EventHandler(this.menuItemLevel9D_Click);
			// 
			// menuItemLevel10D
			// 
			this.menuItemLevel10D.Index = 19;
			this.menuItemLevel10D.Text = "10th dan";
			this.menuItemLevel10D.Click += new System.EventHandler(this.menuItemLevel10D_Click);
			// 
			// menuItemOption
			// 
			this.menuItemOption.Index = 2;
			this.menuItemOption.Text = "&Option...";
			this.menuItemOption.Click += new System.EventHandler(this.menuItemOption_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 3;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelpVer});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemHelpVer
			// 
			this.menuItemHelpVer.Index = 0;
			this.menuItemHelpVer.Text = "&About...";
			this.menuItemHelpVer.Click += new System.EventHandler(this.menuItemHelpVer_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pictureBoxMain
			// 
			this.pictureBoxMain.BackColor = System.Drawing.Color.Blue;
			this.pictureBoxMain.ContextMenu = this.contextMenu1;
			this.pictureBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxMain.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxMain.Name = "pictureBoxMain";
			this.pictureBoxMain.Size = new System.Drawing.Size(792, 545);
			this.pictureBoxMain.TabIndex = 1;
			this.pictureBoxMain.TabStop = false;
			this.pictureBoxMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMain_Paint);
			this.pictureBoxMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseDown);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// timer3
			// 
			this.timer3.Interval = 1000;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(792, 545);
			this.Controls.Add(this.pictureBoxMain);
			this.Controls.Add(this.labelNumber);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flash Calc";
			this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMain_KeyPress);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.DoEvents();

			Application.Run(new FormMain());
		}

		/// <summary>
		/// Checks the stored exam level against its check code, or makes a new serial and code on
		/// first run, then enables the levels reached.
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e)
		{
			Random R = new Random();

			if (SerialNumber != 0)
			{
				// Packed value example: serial 2 and level 25 give 2 << 5 = 64, plus 25, which is
				// 89; the 5 low bits hold levels up to 31.
				if (CheckCode != ModPower((SerialNumber << 5) + (ulong)ExamLevel, KEY_B, KEY_N))
				{
					// A mismatch means the level, serial or code in the file no longer agree.
					DialogResult DR = MessageBox.Show("The parameter file has broken. Is a status initialized?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					switch (DR)
					{
						case DialogResult.Yes:
							// Yes resets progress to no exam passed under a fresh serial from 0 to
							// 16777214.
							SerialNumber = (uint)R.Next(16777215);
							ExamLevel = 31;
							CheckCode = ModPower((SerialNumber << 5) + (ulong)ExamLevel, KEY_B, KEY_N);
							break;
						case DialogResult.No:
							// Closing here still raises Closed, so WriteParameter saves the
							// unchanged serial and check code. It is posted, because Mono fails
							// on a form closed while it is still being shown.
							BeginInvoke(new MethodInvoker(Close));
							return;
						default:
							break;
					}
				}
			}
			else
			{
				// No serial was read, so progress starts at level 31 with a new serial from 0 to
				// 16777215.
				SerialNumber = (uint)R.Next(16777216);
				ExamLevel = 31;
				CheckCode = ModPower((SerialNumber << 5) + (ulong)ExamLevel, KEY_B, KEY_N);
			}

			// ExamLevel is final at this point, so the level menu can be enabled from it.
			SetMenuExam();

			// Mono scales the window to its font before Load, while the layout is suspended, so
			// the display is measured again here.
			SetTypeBead();
		}

		/// <summary>
		/// Draws Number on Digit rod columns into bmp without clearing it first, so callers run
		/// DrawClear before and pictureBoxMain.Refresh after.
		/// </summary>
		private void DrawAll(int Number, int Digit)
		{
			int i;

			int j;

			int n;

			double tmpX;

			Graphics G = Graphics.FromImage(bmp);
			G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush SolidBrush = new SolidBrush(labelNumber.ForeColor);

			// A minimised window leaves the picture box with no area, so nothing is drawn.
			if (pictureBoxMain.Width <= 0)
			{
				SolidBrush.Dispose();
				G.Dispose();
				return;
			}

			if (pictureBoxMain.Height <= 0)
			{
				SolidBrush.Dispose();
				G.Dispose();
				return;
			}

			// One bar spans all Digit columns, FrameWidth * Digit wide and centred on x = 0.
			if (IsBar)
			{
				G.FillRectangle(SolidBrush, TI.ToX(-FrameWidth * Digit * 0.5), TI.ToY(-BarBase), (float)(FrameWidth * Digit * TI.FieldScale), (float)(BarWidth * TI.FieldScale));
			}

			for (i = 0; i < Digit; i++)
			{
				// Digit i counted from the right: for 4728 and i = 1, 4728 % 100 = 28, divided by
				// 10 is 2.8, truncated to 2.
				n = (int)(Number % Math.Pow(10, i + 1) / Math.Pow(10, i));
				// Columns are centred on x = 0 and FrameWidth apart; with Digit 3, i = 0 gives 14
				// and i = 2 gives -14.
				tmpX = FrameWidth * (Digit * 0.5 - (i + 0.5));

				if (IsRod)
				{
					G.FillRectangle(SolidBrush, TI.ToX(tmpX - RodWidth * 0.5), TI.ToY(0), (float)(RodWidth * TI.FieldScale), (float)(FrameHeight * TI.FieldScale));
				}

				// The upper bead counts 5: below 5 it is drawn at GotamaBase0 in the uncounted
				// style, otherwise at GotamaBase1 in the counted style.
				if (n < 5)
				{
					if (TypeInvalidBead != 0)
					{
						DrawBead(tmpX, -GotamaBase0, 1.0, labelNumber.ForeColor);
						if (TypeInvalidBead == 2)
						{
							DrawBead(tmpX, -GotamaBase0, 0.9, labelNumber.BackColor);
						}
					}
				}
				else
				{
					if (TypeEffectiveBead != 0)
					{
						DrawBead(tmpX, -GotamaBase1, 1.0, labelNumber.ForeColor);
						if (TypeEffectiveBead == 2)
						{
							DrawBead(tmpX, -GotamaBase1, 0.9, labelNumber.BackColor);
						}
					}
				}

				// n % 5 lower beads are counted; for n = 7 that is 2, drawn at TitamaBase0 and one
				// BeadHeight further on.
				for (j = 0; j < n % 5; j++)
				{
					if (TypeEffectiveBead != 0)
					{
						DrawBead(tmpX, -TitamaBase0 - BeadHeight * j, 1.0, labelNumber.ForeColor);
						if (TypeEffectiveBead == 2)
						{
							DrawBead(tmpX, -TitamaBase0 - BeadHeight * j, 0.9, labelNumber.BackColor);
						}
					}
				}

				// The rest of the four lower beads, j = 2 and 3 for n = 7, sit at TitamaBase1
				// onward in the uncounted style.
				for (j = n % 5; j < 4; j++)
				{
					if (TypeInvalidBead != 0)
					{
						DrawBead(tmpX, -TitamaBase1 - BeadHeight * j, 1.0, labelNumber.ForeColor);
						if (TypeInvalidBead == 2)
						{
							DrawBead(tmpX, -TitamaBase1 - BeadHeight * j, 0.9, labelNumber.BackColor);
						}
					}
				}
			}
			SolidBrush.Dispose();
			G.Dispose();
		}

		/// <summary>
		/// Draws one bead centred at the field point (x, y) as a rhombus FrameWidth wide and
		/// BeadHeight high, both multiplied by scale.
		/// </summary>
		private void DrawBead(double x, double y, double scale, Color color)
		{
			Graphics G = Graphics.FromImage(bmp);
			G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush SolidBrush = new SolidBrush(color);

			// Corners run left, one vertical tip, right, the other tip; a 0.9 bead in the back
			// colour inside a 1.0 bead leaves a thin rim.
			PointF[] P = new PointF[4];
			P[0] = new PointF(TI.ToX(x - FrameWidth * 0.5 * scale), TI.ToY(y));
			P[1] = new PointF(TI.ToX(x), TI.ToY(y + BeadHeight * 0.5 * scale));
			P[2] = new PointF(TI.ToX(x + FrameWidth * 0.5 * scale), TI.ToY(y));
			P[3] = new PointF(TI.ToX(x), TI.ToY(y - BeadHeight * 0.5 * scale));
			G.FillPolygon(SolidBrush, P);
			SolidBrush.Dispose();
			G.Dispose();
		}

		/// <summary>
		/// Fills bmp with the label's back colour; the screen changes only on the next Refresh or
		/// Paint.
		/// </summary>
		private void DrawClear()
		{
			Graphics G = Graphics.FromImage(bmp);
			G.Clear(labelNumber.BackColor);
			G.Dispose();
		}

		/// <summary>
		/// Clears whichever view TypeBead makes visible; the bead view is repainted at once.
		/// </summary>
		private void DrawClearMulti()
		{
			switch (TypeBead)
			{
				case 0:
					labelNumber.Text = "";
					break;
				case 1:
					DrawClear();
					pictureBoxMain.Refresh();
					break;
			}
		}

		/// <summary>
		/// Returns a flash run to idle with no sum; used at construction and when a shown answer is
		/// dismissed.
		/// </summary>
		private void InitializeFlash()
		{
			FlashMode = 0;
			FlashAnswer = 0;
			FlashIndex = 0;
			labelNumber.Text = "";
		}

		/// <summary>
		/// Advances the flash run one step per key press or left click: 0 starts timer1, 1 stops it
		/// early, 2 shows the sum, 3 clears back to 0. Stopping early keeps the partial sum, which
		/// the next step shows.
		/// </summary>
		private void DoFlash()
		{
			switch (FlashMode)
			{
				case 0:
					FlashMode = 1;
					// After the last number timer1_Tick sets FlashMode to 2 itself, so a run that
					// ends normally never passes through the stop in state 1.
					timer1.Enabled = true;
					break;
				case 1:
					FlashMode = 2;
					timer1.Enabled = false;
					MessageBox.Show("Stopped", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case 2:
					FlashMode = 3;
					switch (TypeBead)
					{
						case 0:
							labelNumber.Text = FlashAnswer.ToString();
							break;
						case 1:
							DrawClear();
							// The digit count comes from Log10. For example, 1234 gives 3.09,
							// truncated to 3, plus 1, which is 4 rods. A sum of 0 takes 1 rod.
							DrawAll(FlashAnswer, (int)(Math.Log10(Math.Max(FlashAnswer, 1))) + 1);
							pictureBoxMain.Refresh();
							break;
					}
					break;
				case 3:
					InitializeFlash();
					DrawClear();
					pictureBoxMain.Refresh();
					break;
			}
		}

		/// <summary>
		/// Scales Genrand's value g into a range starting at 10^(Digit-1): for Digit 2, g = 0 gives
		/// 10 and g = 0.5 gives 100 * 0.55 = 55; as g nears 1 the result nears 10^Digit.
		/// </summary>
		private int GetRanNumber(int Digit)
		{
			return ((int)(Math.Pow(10, Digit) * (0.1 + 0.9 * MT.Genrand())));
		}

		private void FormMain_SizeChanged(object sender, System.EventArgs e)
		{
			// Under Mono, undocking brings back the display's former size: the first call only
			// records the new size, and the second one applies it.
			SetTypeBead();
			SetTypeBead();
			// In bead mode SetTypeBead leaves a new, unfilled bmp, so it is filled with the back
			// colour and repainted here; in text mode the label is emptied.
			DrawClearMulti();
		}

		/// <summary>
		/// Shows the view chosen by TypeBead and hides the other, then sizes it: the text view gets
		/// a font scaled to its height, the bead view a field for FlashDigit columns and a bitmap
		/// of its own size.
		/// </summary>
		private void SetTypeBead()
		{
			System.Drawing.Size S;

			switch (TypeBead)
			{
				case 0:
					pictureBoxMain.Visible = false;
					pictureBoxMain.Enabled = false;
					labelNumber.Visible = true;
					labelNumber.Enabled = true;
					// Docking to Fill takes the client area's size; the control is then undocked
					// and held at that size.
					labelNumber.Dock = DockStyle.Fill;
					S = labelNumber.Size;
					labelNumber.Dock = DockStyle.None;
					labelNumber.Size = S;
					MakeFont();
					break;
				case 1:
					labelNumber.Visible = false;
					labelNumber.Enabled = false;
					pictureBoxMain.Visible = true;
					pictureBoxMain.Enabled = true;
					pictureBoxMain.Dock = DockStyle.Fill;
					S = pictureBoxMain.Size;
					pictureBoxMain.Dock = DockStyle.None;
					pictureBoxMain.Size = S;
					// The field spans FlashDigit columns across, from plus to minus half their
					// width, and from 0 down to -FrameHeight.
					TI.CalcField(FrameWidth * FlashDigit * 0.5, 0, -FrameWidth * FlashDigit * 0.5, -FrameHeight);
					// The new bitmap is assigned before the old one is disposed, so bmp never
					// refers to a disposed image.
					Bitmap bmpOld = bmp;
					bmp = new Bitmap(pictureBoxMain.Width, pictureBoxMain.Height);
					bmpOld.Dispose();
					break;
			}
		}

		/// <summary>
		/// Builds the label font from FontName, FontScale and the style flags, sized to the label's
		/// height: a 545-pixel label at scale 0.35 gives 190.75, truncated to 190 points, and
		/// anything below 6 becomes 6.
		/// </summary>
		private void MakeFont()
		{
			int fontsize = (int)(labelNumber.Height * FontScale);
			Font fontOld = labelNumber.Font;
			if (fontsize < 6)
			{
				fontsize = 6;
			}
			// Exactly one of the four style cases matches, so the font is replaced once.
			if (IsFontBold && IsFontItalic)
			{
				labelNumber.Font = new Font(FontName, fontsize, FontStyle.Bold | FontStyle.Italic);
			}
			if (!IsFontBold && IsFontItalic)
			{
				labelNumber.Font = new Font(FontName, fontsize, FontStyle.Italic);
			}
			if (IsFontBold && !IsFontItalic)
			{
				labelNumber.Font = new Font(FontName, fontsize, FontStyle.Bold);
			}
			if (!IsFontBold && !IsFontItalic)
			{
				labelNumber.Font = new Font(FontName, fontsize);
			}
			// The label keeps its font when the new one equals it, so the former font is released
			// only when it was replaced.
			if (labelNumber.Font != fontOld)
			{
				fontOld.Dispose();
			}
		}

		/// <summary>
		/// Copies the settings into the option dialog and, only on OK, back again, then rebuilds
		/// and clears the view.
		/// </summary>
		private void menuItemOption_Click(object sender, System.EventArgs e)
		{
			FormOption FO = new FormOption();
			// The dialog's digit value is zero-based, so 2 digits is passed as 1 and 1 is added
			// back on return.
			FO.Digit = FlashDigit - 1;
			FO.Row = FlashRow;
			FO.Interval = timer1.Interval;
			FO.Sound = FlashSound;
			FO.SGBackColor = labelNumber.BackColor;
			FO.SGTextColor = labelNumber.ForeColor;
			FO.IsBar = IsBar;
			FO.IsRod = IsRod;
			FO.IsFontBold = IsFontBold;
			FO.IsFontItalic = IsFontItalic;
			FO.FontName = FontName;
			FO.FontScale = FontScale;
			FO.TypeBead = TypeBead;
			FO.TypeEffectiveBead = TypeEffectiveBead;
			FO.TypeInvalidBead = TypeInvalidBead;
			DialogResult DR = FO.ShowDialog();
			if (DR == DialogResult.OK)
			{
				lock (this)
				{
					FlashDigit = FO.Digit + 1;
					FlashRow = FO.Row;
					timer1.Interval = FO.Interval;
					FlashSound = FO.Sound;
					labelNumber.BackColor = FO.SGBackColor;
					labelNumber.ForeColor = FO.SGTextColor;
					IsBar = FO.IsBar;
					IsRod = FO.IsRod;
					IsFontBold = FO.IsFontBold;
					IsFontItalic = FO.IsFontItalic;
					FontName = FO.FontName;
					FontScale = FO.FontScale;
					TypeBead = FO.TypeBead;
					TypeEffectiveBead = FO.TypeEffectiveBead;
					TypeInvalidBead = FO.TypeInvalidBead;

					SetTypeBead();
					DrawClearMulti();
				}
			}
		}

		/// <summary>
		/// Saves settings and exam state to the XML file beside the executable, one element per
		/// value under the names ReadParameter looks up.
		/// </summary>
		private void WriteParameter()
		{
			try
			{
				XmlDocument XD = new XmlDocument();
				XmlElement XE;

				XmlElement root = XD.CreateElement(ParameterFile);
				XD.AppendChild(root);

				XE = XD.CreateElement("FlashDigit");
				XE.InnerText = FlashDigit.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("FlashRow");
				XE.InnerText = FlashRow.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("FlashInterval");
				XE.InnerText = timer1.Interval.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("FlashSound");
				// Booleans are written with bool.ToString(), and ReadParameter compares the text
				// with true.ToString().
				XE.InnerText = FlashSound.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("BackColor");
				// Colours are stored as signed ARGB integers and rebuilt with Color.FromArgb.
				XE.InnerText = labelNumber.BackColor.ToArgb().ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("TextColor");
				XE.InnerText = labelNumber.ForeColor.ToArgb().ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("IsRod");
				XE.InnerText = IsRod.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("IsBar");
				XE.InnerText = IsBar.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("IsFontBold");
				XE.InnerText = IsFontBold.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("IsFontItalic");
				XE.InnerText = IsFontItalic.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("FontName");
				XE.InnerText = FontName;
				root.AppendChild(XE);

				XE = XD.CreateElement("FontScale");
				XE.InnerText = FontScale.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("TypeEffectiveBead");
				XE.InnerText = TypeEffectiveBead.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("TypeInvalidBead");
				XE.InnerText = TypeInvalidBead.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("TypeBead");
				XE.InnerText = TypeBead.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("ExamLevel");
				XE.InnerText = ExamLevel.ToString();
				root.AppendChild(XE);

				XE = XD.CreateElement("SerialNumber");
				// Serial and check code are written as hex and read back in base 16.
				XE.InnerText = SerialNumber.ToString("x");
				root.AppendChild(XE);

				XE = XD.CreateElement("CheckCode");
				XE.InnerText = CheckCode.ToString("x");
				root.AppendChild(XE);

				XD.Save(Application.StartupPath + "\\" + ParameterFile);
			}
			catch (System.Exception Ex)
			{
				// A failed save is reported in a message box and closing continues.
				MessageBox.Show(Ex.Message);
			}
		}

		/// <summary>
		/// Loads every setting from the file; a missing file or element, or an unparsable value,
		/// throws and the catch applies the defaults. Values read before the failure keep their
		/// read values, and ExamLevel, SerialNumber and CheckCode are not reset, so they stay at
		/// 31, 0 and 0 unless already read.
		/// </summary>
		private void ReadParameter()
		{
			try
			{
				XmlDocument XD = new XmlDocument();
				// With no resolver, loading fetches no external DTDs or entities.
				XD.XmlResolver = null;
				XD.Load(Application.StartupPath + "\\" + ParameterFile);

				XmlElement root = XD.DocumentElement;

				// Item(0) is null when an element is missing, so reading InnerText throws and
				// control goes to the catch.
				FlashDigit = int.Parse(root.GetElementsByTagName("FlashDigit").Item(0).InnerText);

				FlashRow = int.Parse(root.GetElementsByTagName("FlashRow").Item(0).InnerText);

				timer1.Interval = int.Parse(root.GetElementsByTagName("FlashInterval").Item(0).InnerText);

				FlashSound = (root.GetElementsByTagName("FlashSound").Item(0).InnerText == true.ToString());

				labelNumber.BackColor = Color.FromArgb(int.Parse(root.GetElementsByTagName("BackColor").Item(0).InnerText));
				labelNumber.ForeColor = Color.FromArgb(int.Parse(root.GetElementsByTagName("TextColor").Item(0).InnerText));
				// The bead view's control background follows the label's, which is also the colour
				// DrawClear uses.
				pictureBoxMain.BackColor = labelNumber.BackColor;

				IsRod = (root.GetElementsByTagName("IsRod").Item(0).InnerText == true.ToString());
				IsBar = (root.GetElementsByTagName("IsBar").Item(0).InnerText == true.ToString());
				IsFontBold = (root.GetElementsByTagName("IsFontBold").Item(0).InnerText == true.ToString());
				IsFontItalic = (root.GetElementsByTagName("IsFontItalic").Item(0).InnerText == true.ToString());
				FontName = root.GetElementsByTagName("FontName").Item(0).InnerText;
				FontScale = double.Parse(root.GetElementsByTagName("FontScale").Item(0).InnerText);

				TypeEffectiveBead = int.Parse(root.GetElementsByTagName("TypeEffectiveBead").Item(0).InnerText);
				TypeInvalidBead = int.Parse(root.GetElementsByTagName("TypeInvalidBead").Item(0).InnerText);

				TypeBead = int.Parse(root.GetElementsByTagName("TypeBead").Item(0).InnerText);

				ExamLevel = int.Parse(root.GetElementsByTagName("ExamLevel").Item(0).InnerText);

				SerialNumber = Convert.ToUInt64(root.GetElementsByTagName("SerialNumber").Item(0).InnerText, 16);

				CheckCode = Convert.ToUInt64(root.GetElementsByTagName("CheckCode").Item(0).InnerText, 16);
			}
			catch (System.Exception)
			{
				FlashDigit = FLASH_DIGIT_DEFAULT;
				FlashRow = FLASH_ROW_DEFAULT;
				FlashSound = FLASH_SOUND_DEFAULT;
				IsRod = IS_ROD_DEFAULT;
				IsBar = IS_BAR_DEFAULT;
				IsFontBold = IS_FONT_BOLD_DEFAULT;
				IsFontItalic = IS_FONT_ITALIC_DEFAULT;
				FontName = FONT_NAME_DEFAULT;
				FontScale = FONT_SCALE_DEFAULT;
				TypeEffectiveBead = TYPE_EFFECTIVE_BEAD_DEFAULT;
				TypeInvalidBead = TYPE_INVALID_BEAD_DEFAULT;
				TypeBead = TYPE_BEAD_DEFAULT;
				timer1.Interval = FLASH_INTERVAL_DEFAULT;
			}
		}

		/// <summary>
		/// Windows API call that plays a system sound; used for the optional beep on each shown
		/// number.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int MessageBeep(uint n);

		/// <summary>
		/// Runs on every close, so any settings changed in the option dialog and any exam progress
		/// are saved.
		/// </summary>
		private void FormMain_Closed(object sender, System.EventArgs e)
		{
			WriteParameter();
		}

		/// <summary>
		/// Close raises Closed, which saves the settings.
		/// </summary>
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItemHelpVer_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Flash Calc " + Application.ProductVersion + " Copyright (C) 2005-2007 Jane Doe", "About " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// In flash mode any key advances DoFlash; exam mode ignores keys; lesson mode collects
		/// typed characters and shows them on Enter.
		/// </summary>
		private void FormMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (RunMode)
			{
				case 0:
					DoFlash();
					break;
				case 1:
					break;
				case 2:
					if (e.KeyChar == '\r')
					{
						try
						{
							switch (TypeBead)
							{
								case 0:
									labelNumber.Text = LessonBuffer;
									break;
								case 1:
									DrawClear();
									if (LessonBuffer.Length > 0)
									{
										// The typed length sets the rod count, so 007 shows three
										// rods holding 0, 0 and 7; text that int.Parse rejects is
										// dropped by the empty catch.
										DrawAll(int.Parse(LessonBuffer), LessonBuffer.Length);
									}
									pictureBoxMain.Refresh();
									break;
							}
						}
						catch (System.Exception)
						{
						}

						// The buffer is emptied after Enter whether or not the number could be
						// drawn.
						LessonBuffer = "";
					}
					else if (e.KeyChar == '\b')
					{
						if (LessonBuffer.Length > 0)
						{
							LessonBuffer = LessonBuffer.Remove(LessonBuffer.Length - 1, 1);
						}
					}
					else
					{
						LessonBuffer += e.KeyChar;
					}
					break;
					
			}
		}

		/// <summary>
		/// A left click acts as a key press in flash mode only.
		/// </summary>
		private void labelNumber_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (RunMode == 0)
			{
				if (e.Button == MouseButtons.Left)
				{
					DoFlash();
				}
			}
		}

		/// <summary>
		/// Same as labelNumber_MouseDown, for the bead view.
		/// </summary>
		private void pictureBoxMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if  (RunMode == 0)
			{
				if (e.Button == MouseButtons.Left)
				{
					DoFlash();
				}
			}
		}

		/// <summary>
		/// Copies the off-screen bitmap at its origin; the Refresh calls elsewhere lead here.
		/// </summary>
		private void pictureBoxMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawImage(bmp, 0, 0);
		}

		/// <summary>
		/// Toggles a borderless maximised window with the top menu items hidden; the context menu
		/// on both views stays available to switch back.
		/// </summary>
		private void menuItemFullScreen_Click(object sender, System.EventArgs e)
		{
			menuItemFullScreen.Checked = !menuItemFullScreen.Checked;
			if (menuItemFullScreen.Checked)
			{
				prevFormState = this.WindowState;
				prevFormStyle = this.FormBorderStyle;
				prevFormSize = ClientSize;
				// Setting Maximized while already maximized changes nothing, so the window is made
				// Normal first and the borderless window is then maximized anew.
				if (this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState = FormWindowState.Maximized;
				menuItemFile.Visible = false;
				menuItemRun.Visible = false;
				menuItemOption.Visible = false;
				menuItemHelp.Visible = false;
			}
			else
			{
				ClientSize = prevFormSize;
				// The same step on leaving, so the restored border applies before the window is
				// maximized again.
				if (prevFormState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				this.FormBorderStyle = prevFormStyle;
				this.WindowState = prevFormState;
				menuItemFile.Visible = true;
				menuItemRun.Visible = true;
				menuItemOption.Visible = true;
				menuItemHelp.Visible = true;
			}
		}

		/// <summary>
		/// Flash mode disables the level menu and stops both exam timers.
		/// </summary>
		private void menuItemRunModeF_Click(object sender, System.EventArgs e)
		{
			RunMode = 0;
			menuItemRunModeF.Checked = true;
			menuItemRunModeE.Checked = false;
			menuItemRunModeL.Checked = false;
			menuItemRunExam.Enabled = false;
			timer2.Enabled = false;
			timer3.Enabled = false;

			DrawClearMulti();
		}

		/// <summary>
		/// Exam mode enables the level menu; an exam starts only once a level is chosen.
		/// </summary>
		private void menuItemRunModeE_Click(object sender, System.EventArgs e)
		{
			RunMode = 1;
			menuItemRunModeF.Checked = false;
			menuItemRunModeE.Checked = true;
			menuItemRunModeL.Checked = false;
			menuItemRunExam.Enabled = true;
			timer1.Enabled = false;
			timer2.Enabled = false;
			timer3.Enabled = false;

			DrawClearMulti();
		}

		/// <summary>
		/// Lesson mode starts from an empty buffer.
		/// </summary>
		private void menuItemRunModeL_Click(object sender, System.EventArgs e)
		{
			RunMode = 2;
			menuItemRunModeF.Checked = false;
			menuItemRunModeE.Checked = false;
			menuItemRunModeL.Checked = true;
			menuItemRunExam.Enabled = false;
			timer1.Enabled = false;
			timer2.Enabled = false;
			timer3.Enabled = false;

			LessonBuffer = "";

			DrawClearMulti();
		}

		/// <summary>
		/// Shows the current level with its serial and check code.
		/// </summary>
		private void menuItemFileStatus_Click(object sender, System.EventArgs e)
		{
			FormExamStatus FES = new FormExamStatus(ExamLevel, SerialNumber, CheckCode);
			FES.ShowDialog();
		}

		/// <summary>
		/// Computes a^b mod n by binary exponentiation, reading b's bits from lowest to highest for
		/// at most 64 rounds. Example 3^5 mod 7: b is 101 in binary; bit 1 gives r = 3 and v = 2,
		/// bit 0 squares v to 4, bit 1 gives r = 12 % 7 = 5, which equals 243 mod 7.
		/// </summary>
		public ulong ModPower(ulong a, ulong b, ulong n)
		{
			ulong i;

			ulong v = a;
			ulong r = 1;

			for (i = 0; i < (ulong)(sizeof(ulong) * 8); i++)
			{
				if (b % 2 == 1)
				{
					r = (r * v) % n;
				}

				v = (v * v) % n;

				b >>= 1;

				// Stops as soon as no set bits remain, so small exponents take few rounds.
				if (b == 0)
				{
					break;
				}
			}

			return (r);
		}

		/// <summary>
		/// Prepares an exam of ten problems, each Row numbers of Digit digits spread over Time
		/// seconds, then shows the start dialog; only OK starts the countdown.
		/// </summary>
		private void ExamStart(int Digit, int Row, double Time)
		{
			ExamDigit = Digit;
			ExamRow = Row;
			// Interval per number in milliseconds: 10 numbers in 4.5 s give 450, 4 numbers in 4 s
			// give 1000.
			timer2.Interval = (int)(Time / Row * 1000);
			CountExam = 0;
			CountCorrect = 0;
			// The countdown starts at 3; timer3 ticks every 1000 ms as set in the designer.
			CountStart = 3;

			FormExamStart FES = new FormExamStart();
			DialogResult DR = FES.ShowDialog();
			if (DR == DialogResult.OK)
			{
				timer3.Enabled = true;
			}
		}

		/// <summary>
		/// Each level is enabled once ExamLevel reaches the value the level before it awards:
		/// passing 10th kyu sets 25, which enables 9th kyu, and so on down to 7 for 10th dan. 10th
		/// kyu is never changed here, so it is enabled whenever the exam menu is.
		/// </summary>
		private void SetMenuExam()
		{
			menuItemLevel9K.Enabled = (ExamLevel <= 25);
			menuItemLevel8K.Enabled = (ExamLevel <= 24);
			menuItemLevel7K.Enabled = (ExamLevel <= 23);
			menuItemLevel6K.Enabled = (ExamLevel <= 22);
			menuItemLevel5K.Enabled = (ExamLevel <= 21);
			menuItemLevel4K.Enabled = (ExamLevel <= 20);
			menuItemLevel3K.Enabled = (ExamLevel <= 19);
			menuItemLevel2K.Enabled = (ExamLevel <= 18);
			menuItemLevel1K.Enabled = (ExamLevel <= 17);
			menuItemLevel1D.Enabled = (ExamLevel <= 16);
			menuItemLevel2D.Enabled = (ExamLevel <= 15);
			menuItemLevel3D.Enabled = (ExamLevel <= 14);
			menuItemLevel4D.Enabled = (ExamLevel <= 13);
			menuItemLevel5D.Enabled = (ExamLevel <= 12);
			menuItemLevel6D.Enabled = (ExamLevel <= 11);
			menuItemLevel7D.Enabled = (ExamLevel <= 10);
			menuItemLevel8D.Enabled = (ExamLevel <= 9);
			menuItemLevel9D.Enabled = (ExamLevel <= 8);
			menuItemLevel10D.Enabled = (ExamLevel <= 7);
		}

		/// <summary>
		/// Each tick shows one new number and adds it to FlashAnswer; the tick after the
		/// FlashRow-th number clears the view and moves to state 2, so the last number stays up for
		/// one interval.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			int tmpBn;

			if (FlashIndex < FlashRow)
			{
				tmpBn = GetRanNumber(FlashDigit);
				FlashAnswer += tmpBn;
				switch (TypeBead)
				{
					case 0:
						labelNumber.Text = tmpBn.ToString();
						break;
					case 1:
						DrawClear();
						DrawAll(tmpBn, FlashDigit);
						pictureBoxMain.Refresh();
						break;
				}
				if (FlashSound)
				{
					MessageBeep(0);
				}

				FlashIndex++;
			}
			else
			{
				DrawClearMulti();
				FlashMode = 2;
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the rest of a problem's numbers; the tick after the last asks for the answer,
		/// scores it, and then either starts the next countdown or, after the tenth problem, shows
		/// the result.
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			int tmpBn;

			if (ExamIndex < ExamRow)
			{
				tmpBn = GetRanNumber(ExamDigit);
				ExamAnswer += tmpBn;
				switch (TypeBead)
				{
					case 0:
						labelNumber.Text = tmpBn.ToString();
						break;
					case 1:
						DrawClear();
						DrawAll(tmpBn, ExamDigit);
						pictureBoxMain.Refresh();
						break;
				}
				if (FlashSound)
				{
					MessageBeep(0);
				}

				ExamIndex++;
			}
			else
			{
				DrawClearMulti();
				timer2.Enabled = false;

				// The right answer is stored before the dialog, so it is kept even if the answer
				// is cancelled.
				Exam.Property[CountExam].RightAnswer = ExamAnswer;

				FormGetNumber FGN = new FormGetNumber();
				DialogResult DR = FGN.ShowDialog();
				if (DR == DialogResult.OK)
				{
					Exam.Property[CountExam].UserAnswer = FGN.Number;

					if (Exam.Property[CountExam].UserAnswer == Exam.Property[CountExam].RightAnswer)
					{
						CountCorrect++;
					}
				}
				else
				{
					// Cancelling the answer dialog ends the exam, since neither timer is left
					// running.
					timer2.Enabled = false;
					return;
				}

				// CountExam runs from 0 to 9, giving ten problems per exam.
				if (CountExam < 9)
				{
					CountExam++;
					CountStart = 3;
					timer3.Enabled = true;
				}
				else
				{
					FormExamResult FER = new FormExamResult(Exam, CountCorrect >= 8);
					FER.ShowDialog();
					// A pass only raises the rank, so retaking a lower level leaves ExamLevel as
					// it is; the check code is recomputed so the next Load accepts the new level.
					if (CountCorrect >= 8 && ExamChallengeLevel < ExamLevel)
					{
						ExamLevel = ExamChallengeLevel;
						CheckCode = ModPower((SerialNumber << 5) + (ulong)ExamLevel, KEY_B, KEY_N);
						SetMenuExam();
					}
				}
			}
		}

		/// <summary>
		/// Shows 3, 2 and 1 on successive ticks, then on the fourth shows the first number of the
		/// problem, resets its sum and passes control to timer2.
		/// </summary>
		private void timer3_Tick(object sender, System.EventArgs e)
		{
			int tmpBn;

			if (CountStart < 1)
			{
				ExamIndex = 0;
				ExamAnswer = 0;
				tmpBn = GetRanNumber(ExamDigit);
				ExamAnswer += tmpBn;
				switch (TypeBead)
				{
					case 0:
						labelNumber.Text = tmpBn.ToString();
						break;
					case 1:
						DrawClear();
						DrawAll(tmpBn, ExamDigit);
						pictureBoxMain.Refresh();
						break;
				}
				if (FlashSound)
				{
					MessageBeep(0);
				}

				ExamIndex++;
				// After the switch, timer2's first tick comes one exam interval after this first
				// number.
				timer3.Enabled = false;
				timer2.Enabled = true;
			}
			else
			{
				switch (TypeBead)
				{
					case 0:
						labelNumber.Text = CountStart.ToString();
						break;
					case 1:
						DrawClear();
						// The countdown digit is drawn on a single rod.
						DrawAll(CountStart, 1);
						pictureBoxMain.Refresh();
						break;
				}
				CountStart--;
			}
		}

		/// <summary>
		/// Each level handler stops any running exam, starts its own with digits, rows and seconds,
		/// and records the level a pass awards. ExamChallengeLevel is set after ExamStart returns,
		/// which is before any timer tick, because ticks run on this same thread.
		/// </summary>
		private void menuItemLevel10K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(1, 4, 4);
			ExamChallengeLevel = 25;
		}

		private void menuItemLevel9K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(1, 6, 6);
			ExamChallengeLevel = 24;
		}

		private void menuItemLevel8K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(1, 8, 8);
			ExamChallengeLevel = 23;
		}

		private void menuItemLevel7K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(1, 10, 10);
			ExamChallengeLevel = 22;
		}

		private void menuItemLevel6K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			// 6th kyu moves to 2-digit numbers: 3 numbers in 3 s, 1000 ms each.
			ExamStart(2, 3, 3);
			ExamChallengeLevel = 21;
		}

		private void menuItemLevel5K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(2, 4, 4);
			ExamChallengeLevel = 20;
		}

		private void menuItemLevel4K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(2, 5, 5);
			ExamChallengeLevel = 19;
		}

		private void menuItemLevel3K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(2, 7, 7);
			ExamChallengeLevel = 18;
		}

		private void menuItemLevel2K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(2, 10, 10);
			ExamChallengeLevel = 17;
		}

		private void menuItemLevel1K_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			// 1st kyu moves to 3-digit numbers: 5 in 5 s, 1000 ms each.
			ExamStart(3, 5, 5);
			ExamChallengeLevel = 16;
		}

		private void menuItemLevel1D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 7, 7);
			ExamChallengeLevel = 15;
		}

		private void menuItemLevel2D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 10);
			ExamChallengeLevel = 14;
		}

		private void menuItemLevel3D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			// From 3rd dan on, rows stay at 10 while the time shrinks, so 3rd dan shows a number
			// every 700 ms.
			ExamStart(3, 10, 7);
			ExamChallengeLevel = 13;
		}

		private void menuItemLevel4D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 5);
			ExamChallengeLevel = 12;
		}

		private void menuItemLevel5D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 4.5);
			ExamChallengeLevel = 11;
		}

		private void menuItemLevel6D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 4);
			ExamChallengeLevel = 10;
		}

		private void menuItemLevel7D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 3.5);
			ExamChallengeLevel = 9;
		}

		private void menuItemLevel8D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 10, 3);
			ExamChallengeLevel = 8;
		}

		private void menuItemLevel9D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			// 9th and 10th dan use 15 rows: 4 s gives 4 / 15 * 1000 = 266.67, truncated to 266 ms,
			// and 10th dan's 3 s gives 200 ms.
			ExamStart(3, 15, 4);
			ExamChallengeLevel = 7;
		}

		private void menuItemLevel10D_Click(object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			timer3.Enabled = false;
			ExamStart(3, 15, 3);
			ExamChallengeLevel = 6;
		}
	}
}

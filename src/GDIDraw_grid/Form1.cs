using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GDIDraw
{
	//! Typedef for setting BK mode
	/*!
	* \typedef BackgroundMode
	* This typedef is for the SetBkMode command.  You can set it to transparent or opaque
	*/
	public enum BackgroundMode
	{
		/// <summary>
		/// These values are passed straight to SetBkMode as its mode argument.
		/// </summary>
		TRANSPARENT = 1,
		OPAQUE = 2,
	}
  
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.RadioButtonAdv m_RadioGDI;
		private Syncfusion.Windows.Forms.Tools.RadioButtonAdv m_RadioPlus;
		private System.Windows.Forms.NumericUpDown m_IntervalUD;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown m_UpdatesUD;
		private System.Windows.Forms.Label m_summary;
		private int m_ColumnCount;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox m_CheckBack;
		private System.Windows.Forms.CheckBox m_CheckText;
		private System.Windows.Forms.CheckBox m_CheckDrawTX;
		private System.Windows.Forms.CheckBox m_CheckBorder;
		private System.Windows.Forms.CheckBox m_RunIt;
		private System.Windows.Forms.CheckBox m_CheckBK;
		private System.Windows.Forms.CheckBox m_CheckRender;
		private System.Windows.Forms.NumericUpDown m_CellsUD;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button m_Reset;
		private System.Windows.Forms.CheckBox m_CheckSpacer;
		private Syncfusion.Windows.Forms.Tools.RadioButtonAdv m_RadioGrid;
		private Syncfusion.Windows.Forms.Grid.GridControl m_grid;
		private System.Windows.Forms.Timer m_Timer;
		//! the width of the cells
		int m_CellWidth;
		//! the height of the cells
		int m_CellHeight;
		//! the current draw count
		int m_DrawCount;
		//! the current update count
		int m_Updates;
		//! the column step
		int m_UpdateStep = 571;
		//! the total number of cells to draw
		int m_gridSize = 877;
		//! the number of pixels of space between each cell
		int m_iSpacers;
		//! what the display object is
		eDisplayObject m_DisplayObject;
		//! the pen to draw the cell outline
		IntPtr hPenBlack;
		//! the font to draw text that uses GDI
		IntPtr m_hFont;
		//! the color of the background
		int m_iBackColor;
		//! the alternant color set
		IntPtr[] m_hBrushes = new IntPtr[3];
		//! the ary of available colors
		Color[] m_ColorBR = {Color.PowderBlue,Color.RosyBrown,Color.Salmon};
		Color[] m_ColorTX = {Color.White,Color.Black,Color.Yellow};
		//! the value of the color used in the API
		long[] m_ColorAPI = new long[3];
		long[] m_ColorAPITX = new long[3];
		int[] m_Primes = { 101, 179, 257, 313, 449 };
		Brush[] m_Brushes = new Brush[3];
		Brush[] m_BrushesTX = new Brush[3];
		//! the color of the text
		int m_iTextColor;
		//! the interval time
		int m_Interval = 100;
		//! the number of updates per interval
		int m_UpdatesPerInterval = 10;
		//! this affects whether the background colors update or not
		bool m_bRotateBkColor = true;
		//! this affects whether the text color updates or not
		bool m_bRotateTextColor = true;
		//! this affects whether the text is drawn or not
		bool m_bDrawText = true;
		//! this affects whether the outline is drawn or not
		bool m_bDrawBorder = true;
		//! this affects whether the cell background is drawn or not
		bool m_bDrawBackground = true;
		//! this affects whether we actually draw or not
		bool m_bRender = true;
		//! if true, the clock will run
		bool m_bRunIt;
		//! the tick count when the cycle is started
		int m_CycleStartTick = Environment.TickCount;
		//! how long one cycle takes
		int m_CycleTime;

		[DllImport("gdi32", EntryPoint = "CreatePen")]
		public static extern IntPtr CreatePen(PenStyles _style, int _width, uint crcolor);
		[DllImport("user32.dll", EntryPoint = "GetDC", CharSet = CharSet.Auto)]
		public static extern IntPtr GetDC(IntPtr hWnd);
		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("user32.dll", EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		[DllImport("gdi32", EntryPoint = "MoveToEx")]
		public static extern bool MoveToEx(IntPtr hDC, int _x, int _y, ref POINT _p);
		[DllImport("gdi32", EntryPoint = "LineTo")]
		public static extern bool LineTo(IntPtr hDC, int _x, int _y);
		[DllImport("User32.dll", EntryPoint = "FillRect")]
		public static extern int FillRect(IntPtr _hdc, ref RECT _rect, IntPtr _brush);
		[DllImport("gdi32", EntryPoint = "CreateSolidBrush")]
		public static extern IntPtr CreateSolidBrush(uint crColor);
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern bool DeleteObject(IntPtr hObject);
		[DllImport("gdi32", EntryPoint = "TextOut", CharSet = CharSet.Auto)]
		public static extern bool TextOut(IntPtr hdc, int _x, int _y, string _text, int _textlen);
		[DllImport("gdi32.dll", EntryPoint = "SetBkColor")]
		public static extern uint SetBkColor(IntPtr _hdc, uint _ccolor);
		[DllImport("gdi32", EntryPoint = "SetTextColor")]
		public static extern uint SetTextColor(IntPtr _hDC, uint _crcolor);
		[DllImport("gdi32", EntryPoint = "SetBkMode")]
		public static extern int SetBkMode(IntPtr hDC, BackgroundMode mode);

		//! standard constructor
		/*!
		* This is the constructor.
		* this sets up the bk and text color arrays
		* we then check the command line to see if we're to read the options
		* from the command line.  We load up all the options, then the user can
		* adjust or change them from there
		* Finally, we check the check boxes and turn on things that we need to as well
		* as set the initial text in the summary bar
		*/
		public Form1()
		{
			m_ColumnCount = 18;
			m_CellWidth = 70;
			m_CellHeight = 17;
			m_DrawCount = 0;
			// Color 0 is black. This handle belongs to the form and is deleted in Dispose.
			hPenBlack = CreatePen(PenStyles.PS_SOLID,1,0);
			int i;
			string[] args;
			INIReader.ReaderINI ini;
			INIReader.eModes mode = INIReader.eModes.unknown;

			for(i = 0; i < 3; i++)
			{
				// Win32 COLORREF keeps red in the low byte and blue in the third byte, so R=1,
				// G=2, B=3 packs to 3*65536 + 2*256 + 1 = 197121.
				m_ColorAPI[i] = m_ColorBR[i].B*256*256 + m_ColorBR[i].G*256 + m_ColorBR[i].R;
				m_hBrushes[i] = CreateSolidBrush((uint)m_ColorAPI[i]);
				m_Brushes[i] = new SolidBrush(m_ColorBR[i]);
				m_BrushesTX[i] = new SolidBrush(m_ColorTX[i]);
				m_ColorAPITX[i] = m_ColorTX[i].B*256*256 + m_ColorTX[i].G*256 + m_ColorTX[i].R;
			}
			args = Environment.GetCommandLineArgs();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// args[0] is the program path, so a second argument is taken as the INI file to read.
			if(args.GetLength(0) > 1)
			{
				ini = new INIReader.ReaderINI(args[1]);
				m_bRunIt = ini.Run;
				m_bRender = ini.Render;
				m_bRotateBkColor = ini.ChangeBK;
				m_bRotateTextColor = ini.ChangeTX;
				m_bDrawBackground = ini.DrawBK;
				m_bDrawText = ini.DrawTX;
				m_bDrawBorder = ini.DrawBorders;
				m_iSpacers = 0;
				if(ini.UseSpacers)
				{
					m_iSpacers = 3;
				}
				m_Interval = ini.Interval;
				m_UpdatesPerInterval = ini.UpdatesPerInterval;
				m_gridSize = ini.CellCount;
				mode = ini.SelectedMode;
				if(ini.FullScreen)
				{
					WindowState = FormWindowState.Maximized;
				}
			}
			
			// Setting this value fires m_IntervalUD_ValueChanged. m_Timer is still null at this
			// point, which is why SetInterval checks for null. A value outside 1 to 10000 throws.
			m_IntervalUD.Value = m_Interval;
			// The maximum is raised first because assigning a Value above Maximum throws.
			if(m_UpdatesPerInterval > m_UpdatesUD.Maximum)
				m_UpdatesUD.Maximum = m_UpdatesPerInterval;
			m_UpdatesUD.Value = m_UpdatesPerInterval;
			m_Timer = new System.Windows.Forms.Timer();
			m_Timer.Tick += new EventHandler ( m_Timer_Tick );
			SetInterval();
			m_hFont = this.Font.ToHfont();
			m_CheckBack.Checked = m_bRotateBkColor;
			m_CheckText.Checked = m_bRotateTextColor;
			m_CheckDrawTX.Checked = m_bDrawText;
			m_CheckBorder.Checked = m_bDrawBorder;
			m_RunIt.Checked = m_bRunIt;
			m_CheckRender.Checked = m_bRender;
			m_CheckBK.Checked = m_bDrawBackground;
			// The cell count is captured before the spacer box is set. m_Spacer_CheckedChanged
			// overwrites m_gridSize with 761 or 877, and the next line puts the INI count back.
			int cells = m_gridSize;
			m_CheckSpacer.Checked = m_iSpacers != 0;
			// This fires m_CellsUD_ValueChanged, which stops the timer, so the timer must already
			// exist here. The value must lie within 1 to 877.
			m_CellsUD.Value = cells;
			switch(mode)
			{
				case INIReader.eModes.gdi:
					// Checking a radio button fires m_RadioCheckChanged, which sets
					// m_DisplayObject and sizes the grid.
					m_RadioGDI.Checked = true;
					break;
				case INIReader.eModes.grid:
					m_RadioGrid.Checked = true;
					break;
				case INIReader.eModes.gdiplus:
				default:
					m_RadioPlus.Checked = true;
					break;
			}

			m_grid.PrepareViewStyleInfo += new Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventHandler(this.m_grid_PrepareViewStyleInfo);
			SetupColors(0);
			UpdateSummary();
			if(m_bRunIt)
			{
				m_Timer.Start();
			}
		}
		//! Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Native handles are freed on both dispose paths and then zeroed, so a second Dispose
			// skips the pen and the font.
			if(hPenBlack != IntPtr.Zero)
			{
				DeleteObject(hPenBlack);
				hPenBlack = IntPtr.Zero;
			}
			if(m_hFont != IntPtr.Zero)
			{
				DeleteObject(m_hFont);
				m_hFont = IntPtr.Zero;
			}
			for(int i = 0; i < m_hBrushes.GetLength(0); i++)
			{
				DeleteObject(m_hBrushes[i]);
				m_hBrushes[i] = IntPtr.Zero;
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
			this.m_RadioGDI = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
			this.m_RadioPlus = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
			this.m_IntervalUD = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_UpdatesUD = new System.Windows.Forms.NumericUpDown();
			this.m_summary = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_RadioGrid = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
			this.m_CheckSpacer = new System.Windows.Forms.CheckBox();
			this.m_Reset = new System.Windows.Forms.Button();
			this.m_CellsUD = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.m_CheckBK = new System.Windows.Forms.CheckBox();
			this.m_CheckRender = new System.Windows.Forms.CheckBox();
			this.m_RunIt = new System.Windows.Forms.CheckBox();
			this.m_CheckBorder = new System.Windows.Forms.CheckBox();
			this.m_CheckDrawTX = new System.Windows.Forms.CheckBox();
			this.m_CheckText = new System.Windows.Forms.CheckBox();
			this.m_CheckBack = new System.Windows.Forms.CheckBox();
			this.m_grid = new Syncfusion.Windows.Forms.Grid.GridControl();
			((System.ComponentModel.ISupportInitialize)(this.m_RadioGDI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RadioPlus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_IntervalUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_UpdatesUD)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_RadioGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_CellsUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
			this.SuspendLayout();
			// 
			// m_RadioGDI
			// 
			this.m_RadioGDI.AutoHeight = true;
			this.m_RadioGDI.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioGDI.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.m_RadioGDI.GradientStart = System.Drawing.SystemColors.Control;
			this.m_RadioGDI.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioGDI.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.m_RadioGDI.Location = new System.Drawing.Point(63, 0);
			this.m_RadioGDI.Name = "m_RadioGDI";
			this.m_RadioGDI.ShadowColor = System.Drawing.Color.Black;
			this.m_RadioGDI.ShadowOffset = new System.Drawing.Point(2, 2);
			this.m_RadioGDI.Size = new System.Drawing.Size(49, 17);
			this.m_RadioGDI.TabIndex = 0;
			this.m_RadioGDI.Text = "GDI";
			this.m_RadioGDI.ThemesEnabled = false;
			this.m_RadioGDI.CheckChanged += new System.EventHandler(this.m_RadioCheckChanged);
			// 
			// m_RadioPlus
			// 
			this.m_RadioPlus.AutoHeight = true;
			this.m_RadioPlus.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioPlus.Checked = true;
			this.m_RadioPlus.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.m_RadioPlus.GradientStart = System.Drawing.SystemColors.Control;
			this.m_RadioPlus.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioPlus.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.m_RadioPlus.Location = new System.Drawing.Point(63, 16);
			this.m_RadioPlus.Name = "m_RadioPlus";
			this.m_RadioPlus.ShadowColor = System.Drawing.Color.Black;
			this.m_RadioPlus.ShadowOffset = new System.Drawing.Point(2, 2);
			this.m_RadioPlus.Size = new System.Drawing.Size(69, 17);
			this.m_RadioPlus.TabIndex = 1;
			this.m_RadioPlus.Text = "GDI Plus";
			this.m_RadioPlus.ThemesEnabled = false;
			this.m_RadioPlus.CheckChanged += new System.EventHandler(this.m_RadioCheckChanged);
			// 
			// m_IntervalUD
			// 
			this.m_IntervalUD.Location = new System.Drawing.Point(142, 1);
			this.m_IntervalUD.Maximum = new decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.m_IntervalUD.Minimum = new decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			this.m_IntervalUD.Name = "m_IntervalUD";
			this.m_IntervalUD.Size = new System.Drawing.Size(56, 20);
			this.m_IntervalUD.TabIndex = 2;
			this.m_IntervalUD.Value = new decimal(new int[] {
																100,
																0,
																0,
																0});
			this.m_IntervalUD.ValueChanged += new System.EventHandler(this.m_IntervalUD_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(204, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Interval (mSec)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(204, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Updates/Interval";
			// 
			// m_UpdatesUD
			// 
			this.m_UpdatesUD.Location = new System.Drawing.Point(142, 25);
			this.m_UpdatesUD.Name = "m_UpdatesUD";
			this.m_UpdatesUD.Size = new System.Drawing.Size(56, 20);
			this.m_UpdatesUD.TabIndex = 4;
			this.m_UpdatesUD.Value = new decimal(new int[] {
															   10,
															   0,
															   0,
															   0});
			this.m_UpdatesUD.ValueChanged += new System.EventHandler(this.m_UpdatesUD_ValueChanged);
			// 
			// m_summary
			// 
			this.m_summary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_summary.Location = new System.Drawing.Point(632, 5);
			this.m_summary.Name = "m_summary";
			this.m_summary.Size = new System.Drawing.Size(278, 17);
			this.m_summary.TabIndex = 6;
			this.m_summary.Text = "label3";
			this.m_summary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.m_RadioGrid);
			this.panel1.Controls.Add(this.m_CheckSpacer);
			this.panel1.Controls.Add(this.m_Reset);
			this.panel1.Controls.Add(this.m_CellsUD);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.m_CheckBK);
			this.panel1.Controls.Add(this.m_CheckRender);
			this.panel1.Controls.Add(this.m_RunIt);
			this.panel1.Controls.Add(this.m_CheckBorder);
			this.panel1.Controls.Add(this.m_CheckDrawTX);
			this.panel1.Controls.Add(this.m_CheckText);
			this.panel1.Controls.Add(this.m_CheckBack);
			this.panel1.Controls.Add(this.m_IntervalUD);
			this.panel1.Controls.Add(this.m_summary);
			this.panel1.Controls.Add(this.m_RadioGDI);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.m_RadioPlus);
			this.panel1.Controls.Add(this.m_UpdatesUD);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 318);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(923, 50);
			this.panel1.TabIndex = 7;
			// 
			// m_RadioGrid
			// 
			this.m_RadioGrid.AutoHeight = true;
			this.m_RadioGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioGrid.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.m_RadioGrid.GradientStart = System.Drawing.SystemColors.Control;
			this.m_RadioGrid.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_RadioGrid.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.m_RadioGrid.Location = new System.Drawing.Point(63, 32);
			this.m_RadioGrid.Name = "m_RadioGrid";
			this.m_RadioGrid.ShadowColor = System.Drawing.Color.Black;
			this.m_RadioGrid.ShadowOffset = new System.Drawing.Point(2, 2);
			this.m_RadioGrid.Size = new System.Drawing.Size(49, 17);
			this.m_RadioGrid.TabIndex = 18;
			this.m_RadioGrid.Text = "Grid";
			this.m_RadioGrid.ThemesEnabled = false;
			this.m_RadioGrid.CheckChanged += new System.EventHandler(this.m_RadioCheckChanged);
			// 
			// m_CheckSpacer
			// 
			this.m_CheckSpacer.Location = new System.Drawing.Point(721, 25);
			this.m_CheckSpacer.Name = "m_CheckSpacer";
			this.m_CheckSpacer.Size = new System.Drawing.Size(90, 20);
			this.m_CheckSpacer.TabIndex = 17;
			this.m_CheckSpacer.Text = "Spacers";
			this.m_CheckSpacer.UseVisualStyleBackColor = true;
			this.m_CheckSpacer.CheckedChanged += new System.EventHandler(this.m_Spacer_CheckedChanged);
			// 
			// m_Reset
			// 
			this.m_Reset.Location = new System.Drawing.Point(523, 24);
			this.m_Reset.Name = "m_Reset";
			this.m_Reset.Size = new System.Drawing.Size(75, 20);
			this.m_Reset.TabIndex = 16;
			this.m_Reset.Text = "Reset";
			this.m_Reset.UseVisualStyleBackColor = true;
			this.m_Reset.Click += new System.EventHandler(this.m_Reset_Click);
			// 
			// m_CellsUD
			// 
			this.m_CellsUD.Location = new System.Drawing.Point(635, 25);
			this.m_CellsUD.Maximum = new decimal(new int[] {
															   877,
															   0,
															   0,
															   0});
			this.m_CellsUD.Minimum = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.m_CellsUD.Name = "m_CellsUD";
			this.m_CellsUD.Size = new System.Drawing.Size(45, 20);
			this.m_CellsUD.TabIndex = 14;
			this.m_CellsUD.Value = new decimal(new int[] {
															 877,
															 0,
															 0,
															 0});
			this.m_CellsUD.ValueChanged += new System.EventHandler(this.m_CellsUD_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(686, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "Cells";
			// 
			// m_CheckBK
			// 
			this.m_CheckBK.Location = new System.Drawing.Point(523, 4);
			this.m_CheckBK.Name = "m_CheckBK";
			this.m_CheckBK.Size = new System.Drawing.Size(113, 20);
			this.m_CheckBK.TabIndex = 13;
			this.m_CheckBK.Text = "Draw Background";
			this.m_CheckBK.UseVisualStyleBackColor = true;
			this.m_CheckBK.CheckedChanged += new System.EventHandler(this.m_CheckBK_CheckedChanged);
			// 
			// m_CheckRender
			// 
			this.m_CheckRender.Checked = true;
			this.m_CheckRender.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_CheckRender.Location = new System.Drawing.Point(4, 27);
			this.m_CheckRender.Name = "m_CheckRender";
			this.m_CheckRender.Size = new System.Drawing.Size(62, 20);
			this.m_CheckRender.TabIndex = 12;
			this.m_CheckRender.Text = "Render";
			this.m_CheckRender.UseVisualStyleBackColor = true;
			this.m_CheckRender.CheckedChanged += new System.EventHandler(this.m_CheckRender_CheckedChanged);
			// 
			// m_RunIt
			// 
			this.m_RunIt.Checked = true;
			this.m_RunIt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_RunIt.Location = new System.Drawing.Point(4, 4);
			this.m_RunIt.Name = "m_RunIt";
			this.m_RunIt.Size = new System.Drawing.Size(48, 20);
			this.m_RunIt.TabIndex = 11;
			this.m_RunIt.Text = "Run";
			this.m_RunIt.UseVisualStyleBackColor = true;
			this.m_RunIt.CheckedChanged += new System.EventHandler(this.m_RunIt_CheckedChanged);
			// 
			// m_CheckBorder
			// 
			this.m_CheckBorder.Location = new System.Drawing.Point(428, 24);
			this.m_CheckBorder.Name = "m_CheckBorder";
			this.m_CheckBorder.Size = new System.Drawing.Size(90, 20);
			this.m_CheckBorder.TabIndex = 10;
			this.m_CheckBorder.Text = "Draw Borders";
			this.m_CheckBorder.UseVisualStyleBackColor = true;
			this.m_CheckBorder.CheckedChanged += new System.EventHandler(this.m_CheckBorder_CheckedChanged);
			// 
			// m_CheckDrawTX
			// 
			this.m_CheckDrawTX.Location = new System.Drawing.Point(428, 4);
			this.m_CheckDrawTX.Name = "m_CheckDrawTX";
			this.m_CheckDrawTX.Size = new System.Drawing.Size(75, 20);
			this.m_CheckDrawTX.TabIndex = 9;
			this.m_CheckDrawTX.Text = "Draw Text";
			this.m_CheckDrawTX.UseVisualStyleBackColor = true;
			this.m_CheckDrawTX.CheckedChanged += new System.EventHandler(this.m_CheckDrawTX_CheckedChanged);
			// 
			// m_CheckText
			// 
			this.m_CheckText.Location = new System.Drawing.Point(308, 24);
			this.m_CheckText.Name = "m_CheckText";
			this.m_CheckText.Size = new System.Drawing.Size(114, 20);
			this.m_CheckText.TabIndex = 8;
			this.m_CheckText.Text = "Change Text Color";
			this.m_CheckText.UseVisualStyleBackColor = true;
			this.m_CheckText.CheckedChanged += new System.EventHandler(this.m_CheckText_CheckedChanged);
			// 
			// m_CheckBack
			// 
			this.m_CheckBack.Location = new System.Drawing.Point(308, 4);
			this.m_CheckBack.Name = "m_CheckBack";
			this.m_CheckBack.Size = new System.Drawing.Size(114, 20);
			this.m_CheckBack.TabIndex = 7;
			this.m_CheckBack.Text = "Change BK Color";
			this.m_CheckBack.UseVisualStyleBackColor = true;
			this.m_CheckBack.CheckedChanged += new System.EventHandler(this.m_CheckBack_CheckedChanged);
			// 
			// m_grid
			// 
			this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grid.Location = new System.Drawing.Point(0, 0);
			this.m_grid.Name = "m_grid";
			this.m_grid.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
			this.m_grid.Size = new System.Drawing.Size(923, 318);
			this.m_grid.SmartSizeBox = false;
			this.m_grid.TabIndex = 8;
			this.m_grid.UseRightToLeftCompatibleTextBox = true;
			this.m_grid.Visible = false;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(923, 368);
			this.Controls.Add(this.m_grid);
			this.Controls.Add(this.panel1);
			this.Name = "Form1";
			this.Text = "WinForms Drawing Test (GDI+);";
			((System.ComponentModel.ISupportInitialize)(this.m_RadioGDI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_RadioPlus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_IntervalUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_UpdatesUD)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_RadioGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_CellsUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//! The main entry point for the application.
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		//! This does what the name says
		/*!
		* This does what the name says.  It is called only when run is enabled.
		* It calls DoUpdate as many time as UpdatesPerInterval is set to
		* \sa DoUpdate()
		* \param sender The calling object
		* \param e the event handler 
		*/
		void m_Timer_Tick (object sender, EventArgs e)
		{
			// All updates for one tick run on the UI thread before the tick handler returns. A
			// value of 0 makes ticks do nothing.
			for(int i = 0; i < m_UpdatesPerInterval; i++)
			{
				DoUpdate();
			}
		}
		//! Do the work of the update
		/*!
		* We check to see if we should actually re-draw the cell.  
		* We then add the stepping value to our drawing counter
		* If the counter exceed the size of the grid, we wrap it around to the beginning.
		* If we are at a full cycle, we need to update all the viable features...
		* By incrementing m_Updates, we take advantage of the modulus of the various 
		* prime numbers to keep from re-drawing the same colors in the same place.
		* periodically.
		* \sa Form1::m_Timer_Tick
		* \sa Form1::SetupColors
		*/
		private void DoUpdate()
		{
			if(m_bRender)
			{
				DrawIt(m_DrawCount);
			}
			m_Updates++;
			// A cycle ends every m_gridSize updates, which must be nonzero. The colors and step
			// change here, before the next move, so the new step applies from the first cell of
			// the next cycle.
			if(m_Updates%m_gridSize == 0)
			{
				SetupColors(m_Updates);
			}
			// The cell moves by a prime step, wrapping at m_gridSize. Each cell is visited exactly
			// once per cycle only when the step and m_gridSize share no factor, as with the prime
			// sizes 877 and 761. With 877 cells and step 571 the order runs 0, 571, 265, 836, and
			// so on.
			m_DrawCount += m_UpdateStep;
			if(m_DrawCount >= m_gridSize)
			{
				m_DrawCount = m_DrawCount%m_gridSize;
			}
		}
		//! Picks the colors and the stepping value for the next cycle
		/*!
		* We use the modulus to find out when the right time to change is
		* based on the current value of the update count.
		* We then pick the background and text colors and the prime used to step
		* through the cells, record how long the last cycle took
		* and update the summary.
		* \sa DoUpdate()
		* \param _value the update count to translate into screen values
		*/
		private void SetupColors(int _value)
		{
			int icol = m_iBackColor;
			int icol2 = m_iTextColor;

			// This gives the cycle index modulo 3. For example, 1754/877 = 2 selects background 2
			// with text 0. The text index is always the background index plus one, wrapped.
			switch(_value/m_gridSize%3)
			{
				case 0:
					icol = 0;
					icol2 = 1;
					break;
				case 1:
					icol = 1;
					icol2 = 2;
					break;
				case 2:
					icol = 2;
					icol2 = 0;
					break;
				default:
					break;
			}
			if(m_bRotateBkColor)
			{
				m_iBackColor = icol;
			}
			if(m_bRotateTextColor)
			{
				m_iTextColor = icol2;
			}
			// This reads m_Updates rather than _value, so callers must set m_Updates first. The
			// constructor and ResetCounters both leave it at 0, which picks 101 and replaces the
			// 571 initializer before any tick. At 1754 updates with 877 cells it picks
			// m_Primes[2], which is 257.
			m_UpdateStep = m_Primes[(m_Updates/m_gridSize)%m_Primes.GetLength(0)];
			// The first cycle is timed from when the form was constructed.
			m_CycleTime = Environment.TickCount - m_CycleStartTick;
			m_CycleStartTick = Environment.TickCount;
			UpdateSummary();
		}
		

		//! Call the render function appropriate to the current display device
		/*!
		* This works by checking the value of m_DisplayObject and calling the function for it.
		* For cases of GDI and GDI plus, we calculate the x and y position to draw the cell,
		* then we draw the border and highlighting rectangles as appropriate, then we draw the 
		* text.  We do specific checks to make sure that we handle the cases correctly when 
		* we're drawing on the background and when not.
		* \sa DoUpdate()
		* \sa Form1::UpdateGrid
		* \param _number the update number we want to render
		*/
		public void DrawIt(int _number)
		{
			// Cells fill rows of m_ColumnCount. Each cell's pitch is its size plus the spacer plus
			// one pixel. With 18 columns and no spacers, cell 40 is row 2, column 4, so left =
			// 4*70 + 4 = 284 and top = 2*17 + 2 = 36.
			int y = _number/m_ColumnCount;
			int x = _number % m_ColumnCount;
			int iExtra = 1;
			Graphics graph = this.CreateGraphics();
			int top = y * (m_CellHeight + m_iSpacers) + y;
			int left = x * (m_CellWidth + m_iSpacers) + x;
			string text = string.Format("{0},{1}",y,x);

			switch(m_DisplayObject)
			{
				case eDisplayObject.GDI:
					// While the HDC is held, the Graphics must not be used. ReleaseHdc has to run
					// before graph.Dispose.
					IntPtr hDC = graph.GetHdc();
					IntPtr hOld;
					if(m_bDrawBorder)
					{
						// The previous pen is put back before the DC is released, so the DC never
						// keeps a pen this form deletes.
						hOld = SelectObject(hDC, hPenBlack);
						DrawLineGDI(hDC,left, top, left + m_CellWidth,top);
						DrawLineGDI(hDC,left, top + m_CellHeight,left + m_CellWidth, top + m_CellHeight);
						DrawLineGDI(hDC, left, top, left,top + m_CellHeight);
						DrawLineGDI(hDC, left + m_CellWidth, top, left + m_CellWidth,top + m_CellHeight);
						SelectObject(hDC, hOld);
					}
					else
					{
						// Without a border, the fill starts one pixel up and left so it covers the
						// place where the outline would be. With a border it starts one pixel
						// inside the outline.
						iExtra = -1;
					}
					RECT rect;
					rect = new RECT();
					rect.left = left + iExtra;
					// FillRect leaves out the right and bottom edges, so the right and bottom
					// border lines stay visible.
					rect.right = left + m_CellWidth ;
					rect.top = top + iExtra;
					rect.bottom = top + m_CellHeight;
					if(m_bDrawBackground)
					{
						FillRect(hDC, ref rect, m_hBrushes[m_iBackColor]);
					}
					if(m_bDrawText)
					{
						hOld = SelectObject(hDC, m_hFont);
						uint oldbkcol = SetBkColor(hDC, (uint)m_ColorAPI[m_iBackColor]);
						uint oldtcol = SetTextColor(hDC,(uint)m_ColorAPITX[m_iTextColor]);
						int oldbkmode = 0;
						// When no background is drawn, the text is drawn transparently so it does
						// not paint a box in the background color.
						if(!m_bDrawBackground)
						{
							oldbkmode = SetBkMode(hDC,BackgroundMode.TRANSPARENT);
						}
						TextOut(hDC,left + 40,top + 2,text,text.Length);
						// SetBkMode returns 0 on failure, so the mode is restored only when a
						// previous mode was actually returned.
						if(oldbkmode != 0)
						{
							SetBkMode(hDC,(BackgroundMode)oldbkmode);
						}
						SelectObject(hDC, hOld);
						SetBkColor(hDC,oldbkcol);
						SetTextColor(hDC,oldtcol);
					}
					graph.ReleaseHdc();
					break;
				case eDisplayObject.Plus:
					if(m_bDrawBorder)
					{
						graph.DrawLine(Pens.Black,left, top, left + m_CellWidth,top);
						graph.DrawLine(Pens.Black,left, top + m_CellHeight,left + m_CellWidth, top + m_CellHeight);
						graph.DrawLine(Pens.Black, left, top, left,top + m_CellHeight);
						graph.DrawLine(Pens.Black, left + m_CellWidth, top, left + m_CellWidth,top + m_CellHeight);
					}
					else
					{
						iExtra = -1;
					}
					if(m_bDrawBackground)
					{
						// The width and height shrink by iExtra. With a border the fill covers
						// left+1 to left+69, which keeps the line at left+70.
						graph.FillRectangle(m_Brushes[m_iBackColor],left + iExtra,top + iExtra,m_CellWidth - iExtra,m_CellHeight - iExtra);
					}
					if(m_bDrawText)
					{
						graph.DrawString(text,this.Font,m_BrushesTX[m_iTextColor], left + 10, top + 3);
					}
					break;
				case eDisplayObject.Grid:
					UpdateGrid(_number);
					break;
				default:
					break;
			}
			graph.Dispose();
		}
		//! How we draw lines with the GDI
		/*!
		* This is how we draw lines with the GDI.  You pass in the device context and it draws
		* a line from x, y to x2, y2 on that context.  It is called repeatedly to draw the 
		* box outlines.
		* \sa Form1::DrawIt
		* \param _hDC The device context to draw on
		* \param _x the starting x coordinate
		* \param _y the starting y coordinate
		* \param _x2 the ending x coordinate
		* \param _y2 the ending y coordinate
		*/
		private void DrawLineGDI(
			IntPtr _hDC,
			int _x,
			int _y,
			int _x2,
			int _y2)
		{
			POINT pt;
			pt = new POINT();
			MoveToEx(_hDC, _x, _y, ref pt);
			LineTo(_hDC, _x2, _y2);
		}
		//! Event Handler for the check changed events
		/*!
		* This event takes care of all the radio button checks
		* What we do is check to make sure it is checked.
		* If so, then we set the text in the title bar to 
		* be what we're going to use to render with.
		* \param sender the object that called it
		* \param e the event handler
		*/
		private void m_RadioCheckChanged(object sender, System.EventArgs e)
		{
			bool bGrid = false;
			if(sender == m_RadioGDI)
			{
				if(m_RadioGDI.Checked)
				{
					Text = "WinForms Drawing Test (GDI)";
					m_DisplayObject = eDisplayObject.GDI;
				}
			}
			else if(sender == m_RadioPlus)
			{
				if(m_RadioPlus.Checked)
				{
					Text = "WinForms Drawing Test (GDI+)";
					m_DisplayObject = eDisplayObject.Plus;
				}
			}
			else if(sender == m_RadioGrid)
			{
				if(m_RadioGrid.Checked)
				{
					Text = "WinForms Drawing Test (Grid)";
					m_DisplayObject = eDisplayObject.Grid;
					bGrid = true;
					// Integer division drops the partial last row. 877 cells over 18 columns gives
					// 48 rows.
					int iRow = m_gridSize/m_ColumnCount;
					if(iRow >= 0)
					{
						m_grid.Model.RowCount = iRow;
					}
					m_grid.Model.ColCount = m_ColumnCount-1;
					m_grid.DefaultRowHeight = m_CellHeight + 1;
					m_grid.DefaultColWidth = m_CellWidth + 1;
					for(int row = 0; row < iRow; row++)
					{
						m_grid.RowHeights[row] = m_grid.DefaultRowHeight;
					}
					for(int col = 0; col < m_ColumnCount; col++)
					{
						m_grid.ColWidths[col] = m_grid.DefaultColWidth;
					}
				}
			}
			// Only the Grid mode shows the grid control. The other modes draw onto the form
			// underneath it.
			m_grid.Visible = bGrid;
		}
		//! update the interval value when the UD changes
		/*!
		* We basically update the value in the m_Interval member
		* then re-set the interval and restart the clock if applicable.
		* We then update the summary to reflect the change.
		* \sa Form1::SetInterval
		* \param sender the object that called it
		* \param e the event handler
		*/
		private void m_IntervalUD_ValueChanged(object sender, System.EventArgs e)
		{
			SetInterval();
		}

		//! sets the interval on the timer
		/*!
		* \sa Form1::m_IntervalUD_ValueChanged
		* Updates the member, then sets a new interval on the timer.  We are careful to 
		* stop the timer before we change it.  then we update the summary to reflect the 
		* change
		*/
		private void SetInterval()
		{
			m_Interval = (int)m_IntervalUD.Value;
			// The timer is stopped before its interval changes, and it restarts only while Run is
			// checked.
			if(m_Timer != null)
			{
				m_Timer.Stop();
				m_Timer.Interval = m_Interval;
				if(m_bRunIt)
				{
					m_Timer.Start();
				}
			}
			UpdateSummary();
		}
		//! Updates the update counter for the interval
		/*!
		* Just grabs the number updates per interval to use.
		* \sa Form1::SetInterval
		* \param sender the object that called it
		* \param e the event handler
		*/
		private void m_UpdatesUD_ValueChanged(object sender, System.EventArgs e)
		{
			m_UpdatesPerInterval = (int)m_UpdatesUD.Value;
			UpdateSummary();
		}
		//! Updates the summary text on the screen
		/*!
		* Basically formats a string and puts it where it needs to go.
		*/
		private void UpdateSummary()
		{
			string text = string.Format("{0} updates every {1} mSec {2} cells {3} mSecs",m_UpdatesPerInterval,m_Interval, m_gridSize, m_CycleTime);
			m_summary.Text = text;
		}
		//! check box so we can see if we want to be updating the bk colors
		/*!
		* Updates a memeber to tell us what we're supposed to be doing
		* \param sender the object that send the message, it is the check box this handles
		* \param e the event handler
		*/
		private void m_CheckBack_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRotateBkColor = m_CheckBack.Checked;
		}
		//! if we want to update the text color..
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_CheckText_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRotateTextColor = m_CheckText.Checked;
		}
		//! if we want to display the text
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_CheckDrawTX_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bDrawText = m_CheckDrawTX.Checked;
		}
		//! if we want to draw the borders
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_CheckBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bDrawBorder = m_CheckBorder.Checked;
		}
		//! if we want to go or stop
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_RunIt_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRunIt = m_RunIt.Checked;
			if(m_Timer != null)
			{
				if(m_bRunIt)
				{
					m_Timer.Start();
				}
				else
				{
					m_Timer.Stop();
				}
			}
		}
		//! if we want to draw the cells or not
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_CheckRender_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRender = m_CheckRender.Checked;
		}
		//! if we want to render the background
		/*!
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler
		*/
		private void m_CheckBK_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bDrawBackground = m_CheckBK.Checked;
		}
		//! how many cells we want to draw
		/*!
		* We stop the timer, adjust how many we are going to draw, invalidate all the 
		* screen and start back up again.
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler 
		*/
		private void m_CellsUD_ValueChanged(object sender, System.EventArgs e)
		{
			int cells = (int)m_CellsUD.Value;
			if(cells != m_gridSize)
			{
				// The timer is paused while the size changes, so no tick sees the count half
				// changed. Invalidate erases cells that were drawn straight onto the form.
				m_Timer.Stop();
				m_gridSize = cells;
				Invalidate();
				if(m_bRunIt)
				{
					m_Timer.Start();
				}
			}
		}
		//! Resets the draw count and color counter
		/*!
		* Resets the draw count, this basically starts the drawing over on the first cell.
		* The color counter gets reset to keep the periodic features the same.
		* \sa Form1::m_CheckBack_CheckedChanged
		* \param sender the object that sent the message
		* \param e the event handler 
		*/
		private void m_Reset_Click(object sender, System.EventArgs e)
		{
			ResetCounters();
		}
		//! Actually reset the draw and update counts
		/*!
		* Reset the draw and update counts.  Also reset the color counter to the first color.
		* and then invalidate the display.
		* \sa Form1::m_Reset_Click
		*/
		private void ResetCounters()
		{
			m_DrawCount = 0;
			// m_Updates is cleared before SetupColors because the step is chosen from m_Updates,
			// not from the argument.
			m_Updates = 0;
			SetupColors(0);
			Invalidate();
		}
		//! draws a spacer between each cell
		/*!
		* Adjusts how many columns we'll draw and adjust the grid size to reflect the change in size.
		* \param sender the object that sent the message
		* \param e the event handler 
		*/
		private void m_Spacer_CheckedChanged(object sender, System.EventArgs e)
		{
			if(m_CheckSpacer.Checked)
			{
				m_iSpacers = 3;
				// Both cell counts are prime, so every step in m_Primes still visits every cell
				// once per cycle.
				m_ColumnCount = 17;
				m_gridSize = 761;
			}
			else
			{
				m_iSpacers = 0;
				m_ColumnCount = 18;
				m_gridSize = 877;
			}
			// Setting this fires m_CellsUD_ValueChanged, which finds the same count and does
			// nothing. ResetCounters then restarts from cell 0.
			m_CellsUD.Value = m_gridSize;
			ResetCounters();
		}
		//! Forces an update of the indicated cell
		/*!
		* We make sure that we need to update this by checking our options, 
		* invalidate the cell at the appropriate row and column.
		* \sa Forms1::DrawIt
		* \param _drawcount the update count that we use to figure out which cells to re-draw
		*/
		private void UpdateGrid(int _drawcount)
		{
			// This uses the same row and column mapping as DrawIt.
			int row = _drawcount/m_ColumnCount;
			int col = _drawcount % m_ColumnCount;
			// When neither text nor background is drawn, the grid cell is left untouched.
			if(m_bDrawText || m_bDrawBackground)
			{
				m_grid.InvalidateRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(row,col));
			}
		}
		//! Where the work of drawing the cell on the grid gets done
		/*!
		* Basically, we're copying what wer're doing in the DrawIt
		* function except that we are going to have the grid draw it
		* for us.  we check to see if we must draw it, then do so.
		* \sa Form1::DrawIt
		* \sa Forms1::UpdateGrid
		* \param sender the object that sent the message
		* \param e the event handler 
		*/
		private void m_grid_PrepareViewStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventArgs e)
		{
			string text = null;
			if(m_bDrawText)
			{
				text = string.Format("{0}, {1}",e.RowIndex, e.ColIndex);
				e.Style.TextColor = m_ColorTX[m_iTextColor];
			}
			// A null text clears any text left from an earlier pass when Draw Text is off.
			e.Style.Text = text;
			if(m_bDrawBackground)
			{
				e.Style.BackColor = m_ColorBR[m_iBackColor];
			}
		}
	}
}

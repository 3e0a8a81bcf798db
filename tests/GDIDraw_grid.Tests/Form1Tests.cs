using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GDIDraw;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace GDIDraw_grid.Tests
{
	//! The jobs of the program, driven through Form1's own controls and read back from the screen
	public class Form1Tests : IDisposable
	{
		Form1 m_Form;

		void Start()
		{
			m_Form = new Form1();
			m_Form.Show();
			Pump(300);
		}

		public void Dispose()
		{
			if(m_Form != null)
			{
				// Turns the run off before the form is disposed.
				Run(false);
				m_Form.Dispose();
			}
		}

		T Find<T>(string _name) where T : Control
		{
			// Single throws when the name is missing or found twice, so a renamed control fails
			// loudly.
			return (T)m_Form.Controls.Find(_name, true).Single();
		}

		static void Pump(int _milliseconds)
		{
			// The condition is never true, so this always pumps messages for the full time.
			WaitFor(() => false, _milliseconds);
		}

		static bool WaitFor(Func<bool> _condition, int _milliseconds = 5000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while(watch.ElapsedMilliseconds < _milliseconds)
			{
				// Painting and the form's ticks happen only while this thread pumps messages.
				Application.DoEvents();
				if(_condition())
				{
					return true;
				}
				Thread.Sleep(5);
			}
			return false;
		}

		//! the cell's 71x18 box, and its spacer gap, as it is on the screen
		Bitmap Grab(int _cell, int _columns = 18, int _spacers = 0)
		{
			// Cells sit in rows of _columns. For example, cell 19 of 18 columns with no spacers is
			// at (71, 18); cell 17 of 17 columns with 3 spacers is at (0, 21).
			Point at = new Point(_cell % _columns * (71 + _spacers), _cell / _columns * (18 + _spacers));
			Bitmap shot = new Bitmap(71 + _spacers, 18 + _spacers);
			using(Graphics graph = Graphics.FromImage(shot))
			{
				// Reads the screen, not the form, so the form must be shown and uncovered.
				graph.CopyFromScreen(m_Form.PointToScreen(at), Point.Empty, shot.Size);
			}
			return shot;
		}

		Color Pixel(int _cell, int _x, int _y, int _columns = 18, int _spacers = 0)
		{
			using(Bitmap shot = Grab(_cell, _columns, _spacers))
			{
				return shot.GetPixel(_x, _y);
			}
		}

		//! the cell's background, left of the text that GDI+ draws at 10 and GDI at 40
		Color Background(int _cell, int _columns = 18, int _spacers = 0)
		{
			return Pixel(_cell, 4, 9, _columns, _spacers);
		}

		static void AssertColor(Color _expected, Color _actual)
		{
			// Compares ARGB values, since Color equality also weighs the colour's name.
			Assert.Equal(_expected.ToArgb(), _actual.ToArgb());
		}

		//! whether some pixel between _from and _to across the cell is near the colour
		bool HasText(int _cell, int _from, int _to, Color _color)
		{
			using(Bitmap shot = Grab(_cell))
			{
				for(int x = _from; x < _to; x++)
				{
					// Rows 2 to 15 of the 18 keep clear of the cell's top and bottom edges.
					for(int y = 2; y < 16; y++)
					{
						Color pixel = shot.GetPixel(x, y);
						// A summed channel distance under 120 lets anti-aliased text edges count.
						if(Math.Abs(pixel.R - _color.R) + Math.Abs(pixel.G - _color.G) + Math.Abs(pixel.B - _color.B) < 120)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		void Run(bool _run)
		{
			Find<CheckBox>("m_RunIt").Checked = _run;
		}

		[Fact]
		public void StartOpensTheWindowWithItsPanel()
		{
			Start();
			Assert.Equal("WinForms Drawing Test (GDI+);", m_Form.Text);
			Control panel = Find<CheckBox>("m_RunIt").Parent;
			Assert.Equal(DockStyle.Bottom, panel.Dock);
			Assert.True(panel.Visible);
			string[] texts = panel.Controls.Cast<Control>().Select(c => c.Text).ToArray();
			Assert.Subset(texts.ToHashSet(), new[] { "Run", "Render", "GDI", "GDI Plus", "Grid", "Interval (mSec)", "Updates/Interval", "Change BK Color", "Change Text Color", "Draw Text", "Draw Borders", "Draw Background", "Reset", "Cells", "Spacers" }.ToHashSet());
			Assert.True(Find<RadioButtonAdv>("m_RadioPlus").Checked);
			Assert.False(Find<CheckBox>("m_RunIt").Checked);
			// The last number is a timing, so only its digits are checked.
			Assert.Matches(@"^10 updates every 100 mSec 877 cells [0-9]{1,4} mSecs$", Find<Label>("m_summary").Text);
		}

		[Fact]
		public void GdiPlusDrawsTheCellsSteppingByPrime()
		{
			Start();
			Run(true);
			// Stepping by 101 from cell 0, cell 101 comes before cell 1. That leaves cell 1
			// undrawn, in the form's colour.
			Assert.True(WaitFor(() => Background(101).ToArgb() == Color.PowderBlue.ToArgb()));
			Run(false);
			// Pixel x 0 is the cell's border.
			AssertColor(Color.Black, Pixel(0, 0, 9));
			AssertColor(Color.PowderBlue, Background(0));
			Assert.True(HasText(0, 10, 40, Color.Black));
			AssertColor(m_Form.BackColor, Background(1));
		}

		[Fact]
		public void GdiDrawsTheCellsThroughWin32()
		{
			Start();
			Find<RadioButtonAdv>("m_RadioGDI").Checked = true;
			Assert.Equal("WinForms Drawing Test (GDI)", m_Form.Text);
			Run(true);
			Assert.True(WaitFor(() => Background(0).ToArgb() == Color.PowderBlue.ToArgb()));
			Run(false);
			AssertColor(Color.Black, Pixel(0, 0, 9));
			Assert.True(HasText(0, 40, 70, Color.Black));
			// GDI text starts at 40, so nothing dark may lie left of it.
			Assert.False(HasText(0, 1, 40, Color.Black));
		}

		[Fact]
		public void GridPaintsEachUpdatedCell()
		{
			Start();
			Find<RadioButtonAdv>("m_RadioGrid").Checked = true;
			Assert.Equal("WinForms Drawing Test (Grid)", m_Form.Text);
			GridControl grid = Find<GridControl>("m_grid");
			Assert.True(grid.Visible);
			Assert.Equal(48, grid.Model.RowCount);
			Assert.Equal(17, grid.Model.ColCount);
			// The grid paints on its own, without a run; x 65 is clear of its left-aligned text.
			Assert.True(WaitFor(() => Pixel(0, 65, 9).ToArgb() == Color.PowderBlue.ToArgb()));
			Assert.True(HasText(0, 1, 40, Color.Black));
			Find<CheckBox>("m_CheckBK").Checked = false;
			Run(true);
			// With background changes off, updated cells take the window colour. Cell 1 is not
			// reached, so it keeps PowderBlue.
			Assert.True(WaitFor(() => Pixel(0, 65, 9).ToArgb() == SystemColors.Window.ToArgb()));
			Run(false);
			AssertColor(Color.PowderBlue, Pixel(1, 65, 9));
			Find<RadioButtonAdv>("m_RadioPlus").Checked = true;
			Assert.False(grid.Visible);
		}

		//! Form1 reads the options file that the first command-line argument names; under the
		//! test host that argument is the runner's own, so the file takes that name in a folder of its own
		[Fact]
		public void OptionsFileSetsThePanelAndStartsTheRun()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			string current = Environment.CurrentDirectory;
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, Environment.GetCommandLineArgs()[1]), "[Options]\nMode=gdi\nRun=1\nInterval=50\nUpdates=20\nCells=500\nDrawBorders=0\nUseSpacers=1\n");
			// Form1 reads the file during Start, so the folder can go once Start returns.
			Environment.CurrentDirectory = folder;
			try
			{
				Start();
			}
			finally
			{
				// Restored even when Start throws, so other tests do not run in a deleted folder.
				Environment.CurrentDirectory = current;
				Directory.Delete(folder, true);
			}
			Assert.Equal("WinForms Drawing Test (GDI)", m_Form.Text);
			Assert.True(Find<CheckBox>("m_RunIt").Checked);
			Assert.False(Find<CheckBox>("m_CheckBorder").Checked);
			Assert.True(Find<CheckBox>("m_CheckSpacer").Checked);
			Assert.Equal(500, Find<NumericUpDown>("m_CellsUD").Value);
			Assert.StartsWith("20 updates every 50 mSec 500 cells", Find<Label>("m_summary").Text);
			Assert.True(WaitFor(() => Pixel(0, 0, 9).ToArgb() == Color.PowderBlue.ToArgb()));
		}

		[Fact]
		public void PanelSettingsActOnTheRunningTest()
		{
			Start();
			Find<NumericUpDown>("m_IntervalUD").Value = 50;
			Find<NumericUpDown>("m_UpdatesUD").Value = 5;
			Assert.StartsWith("5 updates every 50 mSec 877 cells", Find<Label>("m_summary").Text);
			Find<CheckBox>("m_CheckRender").Checked = false;
			Run(true);
			Pump(300);
			// With Render off, nothing is painted even while running.
			AssertColor(m_Form.BackColor, Background(0));
			AssertColor(m_Form.BackColor, Background(101));
			Run(false);
			Find<CheckBox>("m_CheckBorder").Checked = false;
			Find<CheckBox>("m_CheckDrawTX").Checked = false;
			Find<CheckBox>("m_CheckRender").Checked = true;
			// Reset lets the cleared border and text options take effect on the next run.
			Find<Button>("m_Reset").PerformClick();
			Pump(300);
			Run(true);
			Assert.True(WaitFor(() => Background(0).ToArgb() == Color.PowderBlue.ToArgb()));
			Run(false);
			AssertColor(Color.PowderBlue, Pixel(0, 0, 9));
			Assert.False(HasText(0, 1, 70, Color.Black));
		}

		//! 12 updates a tick over 10 cells: the first tick draws cells 0 to 9 with the first colours
		//! and step 101; the step of the next cycle, 179, takes cell 9 on to 8, then 7, in its colours
		[Fact]
		public void FullCycleWrapsAndChangesColoursAndStep()
		{
			Start();
			Find<NumericUpDown>("m_IntervalUD").Value = 1000;
			Find<NumericUpDown>("m_UpdatesUD").Value = 12;
			Find<NumericUpDown>("m_CellsUD").Value = 10;
			Run(true);
			Assert.True(WaitFor(() => Background(8).ToArgb() == Color.RosyBrown.ToArgb()));
			Run(false);
			Assert.True(HasText(8, 10, 40, Color.Yellow));
			AssertColor(Color.RosyBrown, Background(7));
			AssertColor(Color.PowderBlue, Background(6));
			AssertColor(Color.PowderBlue, Background(9));
			AssertColor(Color.PowderBlue, Background(0));
			// Only 10 cells exist, so cell 10 is never drawn.
			AssertColor(m_Form.BackColor, Background(10));
			Assert.Matches(@"^12 updates every 1000 mSec 10 cells [0-9]{3,4} mSecs$", Find<Label>("m_summary").Text);
		}

		[Fact]
		public void SpacersSetTheGapsColumnsAndCellsAndBack()
		{
			Start();
			Find<NumericUpDown>("m_UpdatesUD").Value = 20;
			Find<CheckBox>("m_CheckSpacer").Checked = true;
			// Spacers lower the default cell count from 877 to 761.
			Assert.Equal(761, Find<NumericUpDown>("m_CellsUD").Value);
			Find<NumericUpDown>("m_CellsUD").Value = 20;
			Run(true);
			Assert.True(WaitFor(() => Background(17, 17, 3).ToArgb() == Color.PowderBlue.ToArgb()));
			Run(false);
			AssertColor(Color.PowderBlue, Background(1, 17, 3));
			// x 72 falls in the 3-pixel gap after the 71-pixel cell.
			AssertColor(m_Form.BackColor, Pixel(0, 72, 9, 17, 3));
			Find<CheckBox>("m_CheckSpacer").Checked = false;
			Assert.Equal(877, Find<NumericUpDown>("m_CellsUD").Value);
			Pump(300);
			Find<NumericUpDown>("m_CellsUD").Value = 18;
			Run(true);
			Assert.True(WaitFor(() => Background(1).ToArgb() == Color.PowderBlue.ToArgb()));
			Run(false);
			// With 18 columns, cell 18 would open the second row, beyond the 18 cells.
			AssertColor(m_Form.BackColor, Background(18));
		}
	}
}

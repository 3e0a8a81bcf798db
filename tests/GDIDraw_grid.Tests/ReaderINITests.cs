using System.IO;
using INIReader;
using Xunit;

namespace GDIDraw_grid.Tests
{
	//! ReaderINI's rules, read through the kernel32 stand-in
	public class ReaderINITests
	{
		static ReaderINI Read(string _text)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, _text);
			try
			{
				// The reader takes all values in its constructor, so the file can be deleted
				// before the asserts.
				return new ReaderINI(file);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ReadsEveryOptionOfTheSection()
		{
			// Section names match without regard to case or surrounding spaces. Keys and values
			// are trimmed. Booleans take y, t, yes, 1 or no, 0, false. Cells from the other
			// section is ignored.
			ReaderINI ini = Read("[Other]\nCells=5\n\n[ OPTIONS ]\nrun = y\nRender=T\nChangeBackground=no\nChangeText=0\nDrawBackground=t\nDrawText=Yes\nDrawBorders=1\nUseSpacers=false\nFullScreen=Y\n Interval = 250 \nUpdates=7\nCells=300\nMode=GRID\n");
			Assert.True(ini.Run);
			Assert.True(ini.Render);
			Assert.False(ini.ChangeBK);
			Assert.False(ini.ChangeTX);
			Assert.True(ini.DrawBK);
			Assert.True(ini.DrawTX);
			Assert.True(ini.DrawBorders);
			Assert.False(ini.UseSpacers);
			Assert.True(ini.FullScreen);
			Assert.Equal(250, ini.Interval);
			Assert.Equal(7, ini.UpdatesPerInterval);
			Assert.Equal(300, ini.CellCount);
			Assert.Equal(eModes.grid, ini.SelectedMode);
		}

		[Fact]
		public void GivesItsDefaultsForWhatIsMissingOrBad()
		{
			// Bad or empty values fall back to defaults.
			ReaderINI ini = Read("[Options]\nInterval=abc\nMode=bogus\nRender=\n[Other]\nCells=5\n");
			Assert.Equal(100, ini.Interval);
			Assert.Equal(eModes.unknown, ini.SelectedMode);
			Assert.True(ini.Render);
			Assert.Equal(877, ini.CellCount);
			// A missing file gives all defaults instead of an error.
			ini = new ReaderINI(Path.Combine(Path.GetTempPath(), "missing", "options.ini"));
			Assert.False(ini.Run);
			Assert.True(ini.DrawBorders);
			Assert.Equal(10, ini.UpdatesPerInterval);
			Assert.Equal(eModes.unknown, ini.SelectedMode);
		}
	}
}

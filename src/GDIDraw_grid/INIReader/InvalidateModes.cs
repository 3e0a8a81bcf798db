/*
 * Names the modes ReaderINI parses case-insensitively from the Mode setting; unknown is zero.
 */
namespace INIReader
{
	internal enum eModes { unknown=0, visuals, elements, grid, gdi, gdiplus };
}

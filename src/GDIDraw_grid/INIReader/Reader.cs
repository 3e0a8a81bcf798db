/*
 * Loads a fixed set of display and timing settings from the Options section of an INI file through
 * the Win32 GetPrivateProfileString call, once, in the constructor, and exposes them through
 * read-only properties. Each typed reader passes its own default to the native call as text, so a
 * missing key yields that default. Bool reads look only at the first character. Int and mode reads
 * parse the whole text and keep the default if parsing throws.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace INIReader
{
	internal class ReaderINI
	{
		/// <summary>
		/// Absolute path, fixed at construction; GetPrivateProfileString looks in the Windows
		/// directory for names without a path.
		/// </summary>
		string m_Filename = null;
		bool m_Run = false;
		bool m_Render = true;
		bool m_ChangeBK = false;
		bool m_ChangeTX = false;
		bool m_DrawBK = false;
		bool m_DrawTX = false;
		bool m_DrawBorders = false;
		bool m_UseSpacers = false;
		bool m_FullScreen = false;
		int m_Interval = 0;
		int m_UpdatesPerInterval = 0;
		int m_CellCount = 0;

		eModes m_CurrentMode = eModes.unknown;

		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(string lpAppName,
			   string lpKeyName, string lpDefault,
			   StringBuilder lpReturnedString, uint nSize, string lpFileName);
		/// <summary>
		/// The file is read only here, one key at a time, so edits made to it later are not picked
		/// up by this instance.
		/// </summary>
		public ReaderINI(string _filename)
		{
			m_Filename = Path.GetFullPath(_filename);

			m_Run = GetBoolOption("Run", m_Filename, false);
			m_Render = GetBoolOption("Render", m_Filename, true);
			m_ChangeBK = GetBoolOption("ChangeBackground", m_Filename, true);
			m_ChangeTX = GetBoolOption("ChangeText", m_Filename, true);

			m_DrawBK = GetBoolOption("DrawBackground", m_Filename, true);
			m_DrawTX = GetBoolOption("DrawText", m_Filename, true);
			m_DrawBorders = GetBoolOption("DrawBorders", m_Filename, true);
			m_UseSpacers = GetBoolOption("UseSpacers", m_Filename, false);
			m_FullScreen = GetBoolOption("FullScreen", m_Filename, false);

			m_Interval= GetIntOption("Interval", m_Filename, 100);
			m_UpdatesPerInterval = GetIntOption("Updates", m_Filename, 10);
			m_CellCount = GetIntOption("Cells", m_Filename, 877);
			m_CurrentMode= GetModesOption("Mode", m_Filename, eModes.unknown);
		}
		private bool GetBoolOption(string _key, string _filename, bool _default)
		{
			bool bRet = _default;
			// Values longer than the buffer come back truncated.
			int iValueLength = 256;

			StringBuilder xValue = new StringBuilder(iValueLength);
			string xDefaultValue = "0";
			// Passing the default as "1" or "0" makes a missing key map back to _default through
			// the switch below.
			if (_default) xDefaultValue = "1";

			int iCharsRead = GetPrivateProfileString("Options", _key, xDefaultValue, xValue, (uint)iValueLength, _filename);
			// A key present with an empty value reads zero characters and keeps _default.
			if (iCharsRead > 0)
			{
				// Only the first character counts: "yes", "True" and "1" give true; "no", "on" and
				// "2" give false.
				switch (xValue[0])
				{
					case '1':
					case 'T':
					case 'Y':
					case 't':
					case 'y':
						bRet = true;
						break;
					default:
						bRet = false;
						break;
				}
			}
			return bRet;
		}
		private int GetIntOption(string _key, string _filename, int _default)
		{
			int iRet = _default;
			try
			{
				int iValueLength = 256;

				StringBuilder xValue = new StringBuilder(iValueLength);
				string xDefaultValue = _default.ToString();

				int iCharsRead = GetPrivateProfileString("options", _key, xDefaultValue, xValue, (uint)iValueLength, _filename);
				if (iCharsRead > 0)
				{
					// "250" gives 250; text like "12abc" or a number beyond int range throws and
					// is swallowed, leaving _default.
					iRet = int.Parse(xValue.ToString());
				}
			}
			catch { }
			return iRet;
		}
		private eModes GetModesOption(string _key, string _filename, eModes _default)
		{
			eModes iRet = _default;
			try
			{
				int iValueLength = 256;

				StringBuilder xValue = new StringBuilder(iValueLength);
				string xDefaultValue = _default.ToString();

				int iCharsRead = GetPrivateProfileString("options", _key, xDefaultValue, xValue, (uint)iValueLength, _filename);
				if (iCharsRead > 0)
				{
					// Case is ignored, so "GRID" gives grid; numeric text such as "3" is also
					// accepted. A name not in eModes throws, and the catch keeps _default.
					iRet = (eModes)Enum.Parse(typeof(eModes), xValue.ToString(),true);
				}
			}
			catch { }
			return iRet;
		}
		internal bool Run
		{
			get { return m_Run; }
		}
		internal bool Render
		{
			get { return m_Render; }
		}
		internal bool ChangeBK
		{
			get { return m_ChangeBK; }
		}
		internal bool ChangeTX
		{
			get { return m_ChangeTX; }
		}
		internal bool DrawBK
		{
			get { return m_DrawBK; }
		}
		internal bool DrawTX
		{
			get { return m_DrawTX; }
		}
		internal bool DrawBorders
		{
			get { return m_DrawBorders; }
		}
		internal bool UseSpacers
		{
			get { return m_UseSpacers; }
		}
		internal bool FullScreen
		{
			get { return m_FullScreen; }
		}
		internal int Interval
		{
			get { return m_Interval; }
		}
		internal int UpdatesPerInterval
		{
			get { return m_UpdatesPerInterval; }
		}
		internal int CellCount
		{
			get { return m_CellCount; }
		}
		internal eModes SelectedMode
		{
			get { return m_CurrentMode; }
		}
		internal string Filename
		{
			get { return m_Filename; }
		}
	}
}

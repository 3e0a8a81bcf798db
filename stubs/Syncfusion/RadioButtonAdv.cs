// Stands in for Syncfusion's RadioButtonAdv (Syncfusion.Windows.Forms.Tools), which is paid
// and not served here: a WinForms radio button with the members that GDIDraw_grid calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	//! A radio button that raises CheckChanged when Checked changes
	public class RadioButtonAdv : RadioButton, ISupportInitialize
	{
		//! raised when Checked changes
		public event EventHandler CheckChanged;

		public bool AutoHeight { get; set; }
		public Color BorderColor { get; set; }
		public Color GradientStart { get; set; }
		public Color GradientEnd { get; set; }
		public Color HotBorderColor { get; set; }
		public Size ImageCheckBoxSize { get; set; }
		public Color ShadowColor { get; set; }
		public Point ShadowOffset { get; set; }
		public bool ThemesEnabled { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if(CheckChanged != null)
			{
				CheckChanged(this, e);
			}
		}
	}
}

/*
 * Plain integer structs and an enum shaped like native point, rectangle and pen-style values, plus
 * an internal display-object choice.
 */
namespace GDIDraw
{
	internal enum eDisplayObject { Plus=0, GDI=1, Grid=2 };


#region Enums from Native Framework Methods

	public struct POINT
	{
		public int x;
		public int y;
	}

	public enum PenStyles : int
	{
		PS_SOLID = 0
	}

	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
#endregion //Enums from Native Framework Methods

}

namespace BelveNex.Accessibility
{
	/// <summary>
	/// A rectangle on the screen, or in a window's client area, by its edges
	/// </summary>
	public class BoundingRect
	{
		public BoundingRect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }

		public int CenterX
		{
			get { return (Left + Right) / 2; }
		}

		public int CenterY
		{
			get { return (Top + Bottom) / 2; }
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3})", Left, Top, Right, Bottom);
		}
	}
}

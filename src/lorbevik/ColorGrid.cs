/*
 * Fills a grid with square boxes tinted by position: red grows with row, green with column, and
 * blue stays fixed.
 */
using Xamarin.Forms;

namespace LorbeVik
{
	public class ColorGrid : Grid
	{
		public ColorGrid(double boxSize, int rows, int columns)
		{
			for (int row = 0; row < rows; row++)
			{
				for (int column = 0; column < columns; column++)
				{
					// With four rows, red is 0, 64, 128 and 192 from top to bottom.
					BoxView box = new BoxView
					{
						Color = Color.FromRgb(row * 256 / rows, column * 256 / columns, 127),
						WidthRequest = boxSize,
						HeightRequest = boxSize
					};
					Children.Add(box, column, row);
				}
			}
		}
	}
}

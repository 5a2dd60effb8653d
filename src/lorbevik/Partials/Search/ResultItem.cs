/*
 * A list cell with a 70-high horizontal row of icon and label, sized and spaced like the home menu
 * rows.
 */
using Xamarin.Forms;

namespace LorbeVik.Partials.Search
{
	class ResultItem:ViewCell
	{
		public ResultItem()
		{
			var icon = new Image
			{
				WidthRequest = 70,
			};
			// Binding paths resolve against the cell's BindingContext, so each list item needs
			// BrandIcon and Name properties.
			icon.SetBinding(Image.SourceProperty, "BrandIcon");
			var label = new Label
			{
				FontSize = 25,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			label.SetBinding(Label.TextProperty, "Name");

			View = new StackLayout
			{
				HeightRequest = 70,
				Spacing = 15,
				Orientation = StackOrientation.Horizontal,
				Children = {
								icon,
								label,
					   }
			};

		}
	}
}

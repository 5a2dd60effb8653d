/*
 * Builds a search screen with brand, model and year entries above a list of fiches. Every
 * keystroke in any entry reruns UIData.FilterFiches with all three texts and rebinds the list.
 * Tapping a row opens that fiche in a FichePage pushed onto the navigation stack.
 */
using Xamarin.Forms;
using LorbeVik.Models;
using LorbeVik.Utils;
using LorbeVik.Partials.Search;

namespace LorbeVik.Pages
{
	class SearchPage : ContentPage
	{
		public SearchPage ()
		{
			var main_layout = MainPage.CreateBaseLayout();
			this.Content =  main_layout;

			// The fields start at 20% of the screen height and take 40% of the parent's height.
			// With a 1000-unit screen they sit at 200, and the list below them starts at 600.
			StackLayout search_fields = CreateSearchFields();
			main_layout.Children.Add(
				search_fields, 
				Constraint.Constant(0), 
				Constraint.Constant(App.ScreenSize.Height * .2), 
				Constraint.RelativeToParent((parent) =>{ return parent.Width; }), 
				Constraint.RelativeToParent((parent) =>{ return parent.Height * .4; })
			);

			result_list = new ListView () { 
				ItemsSource = UIData.filtered_fiches, 
				ItemTemplate = new DataTemplate (typeof(ResultItem)),
			};

			result_list.ItemTapped += (sender, e) => {
				// Clearing the selection keeps the tapped row from staying highlighted after
				// returning from the fiche page.
				result_list.SelectedItem = null;
				Navigation.PushAsync (new FichePage(e.Item as Fiche));
			};

			main_layout.Children.Add(
				result_list, 
				Constraint.Constant(0), 
				Constraint.Constant(App.ScreenSize.Height * .6), 
				Constraint.RelativeToParent((parent) =>{ return parent.Width; }), 
				Constraint.RelativeToParent((parent) =>{ return parent.Height * .3; })
			);

		}

		StackLayout CreateSearchFields()
		{
			StackLayout main = new StackLayout () { Spacing = 0, Orientation = StackOrientation.Vertical };

			Label brand_label = new Label () { Text = Translate.BrandLabel };

			brandEntry = new Entry () { Placeholder = Translate.BrandEntry };
			brandEntry.TextChanged += OnTextFilterChange;

			Label model_label = new Label () { Text = Translate.ModelLabel };

			modelEntry = new Entry () { Placeholder = Translate.ModelEntry };
			modelEntry.TextChanged += OnTextFilterChange;

			Label year_label = new Label () { Text = Translate.YearLabel };

			yearEntry = new Entry () { Placeholder = Translate.YearEntry };
			yearEntry.TextChanged += OnTextFilterChange;

			main.Children.Add (brand_label);
			main.Children.Add (brandEntry);
			main.Children.Add (model_label);
			main.Children.Add (modelEntry);
			main.Children.Add (year_label);
			main.Children.Add (yearEntry);

			return main;
		}

		private Entry brandEntry;
		private Entry modelEntry;
		private Entry yearEntry;
		private ListView result_list;

		/// <summary>
		/// All three entries share this handler, so the filter always uses the current text of each
		/// entry, not only the one that changed.
		/// </summary>
		private void OnTextFilterChange(object sender, TextChangedEventArgs e)
		{
			doFilter ();

			// Rereads the field after filtering so the list shows whatever collection
			// UIData.filtered_fiches holds now.
			result_list.ItemsSource = UIData.filtered_fiches;
		}

		private void doFilter()
		{
			string brand = brandEntry.Text;
			string model = modelEntry.Text;
			string year = yearEntry.Text;
			UIData.FilterFiches (brand, model, year);
		}

	}
}

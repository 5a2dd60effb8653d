/*
 * Downloads a JSON data set, deserializes it and saves its brands, galleries, fiches, fiche views
 * and references into App.db, showing one label and progress bar per stage. The widgets and the
 * loading flag are static, so a page created while a download runs reuses the same layout and does
 * not start a second request. RequestDataAsync drives the flow: it fetches, deserializes on a
 * worker thread, makes sure App.db exists, then calls ParseData to save each collection in turn.
 * Work after the ConfigureAwait(false) continues off the UI thread, so every widget update is
 * posted with Device.BeginInvokeOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using System.Net.Http;
using LorbeVik.Jsons;
using Newtonsoft.Json;
using AutoMapper;
using LorbeVik.Models;
using LorbeVik.Utils;

namespace LorbeVik.Pages
{
	public class SynchronizationPage : ContentPage
	{
		public SynchronizationPage()
		{
			var main_layout = MainPage.CreateBaseLayout();
			this.Content = main_layout;

			// A fresh layout is built unless a download is in progress. In that case the existing
			// bars keep receiving that download's updates.
			if (main_fields == null || !loading)
			{
				main_fields = CreateMain();
			}

			main_layout.Children.Add(
				main_fields, 
				Constraint.Constant(0), 
				Constraint.Constant(App.ScreenSize.Height * .2), 
				Constraint.RelativeToParent((parent) =>{ return parent.Width; }), 
				Constraint.RelativeToParent((parent) =>{ return parent.Height * .8; })
			);

			if (!loading)
				RequestDataAsync ();
		}

		StackLayout CreateMain()
		{
			label_connecting = new Label () { Text = Translate.SynchronizationConnectingLabel };
			progress_connecting = new ProgressBar () { Progress = 0.0 };

			label_brand = new Label () { Text = Translate.SynchronizationBrandLabel };
			progress_brand = new ProgressBar () { Progress = 0.0 };

			label_gallery = new Label () { Text = Translate.SynchronizationGalleryLabel };
			progress_gallery = new ProgressBar () { Progress = 0.0 };

			label_fiche = new Label () { Text = Translate.SynchronizationFicheLabel };
			progress_fiche = new ProgressBar () { Progress = 0.0 };

			label_fichevues = new Label () { Text = Translate.SynchronizationFicheVuesLabel };
			progress_fichevues = new ProgressBar () { Progress = 0.0 };

			label_references = new Label () { Text = Translate.SynchronizationReferenceLabel };
			progress_references = new ProgressBar () { Progress = 0.0 };

			StackLayout stacklayout = new StackLayout () { 
				Padding = 5, 
				Spacing = 10,
				Children = {
					label_connecting,
					progress_connecting,
					label_brand,
					progress_brand,
					label_gallery,
					progress_gallery,
					label_fiche,
					progress_fiche,
					label_fichevues,
					progress_fichevues,
					label_references,
					progress_references,
				}
			};

			return stacklayout;
		}

		private static StackLayout main_fields = null;
		private static ProgressBar progress_connecting;
		private static ProgressBar progress_brand;
		private static ProgressBar progress_gallery;
		private static ProgressBar progress_fiche;
		private static ProgressBar progress_fichevues;
		private static ProgressBar progress_references;

		private static Label label_connecting;
		private static Label label_brand;
		private static Label label_gallery;
		private static Label label_fiche;
		private static Label label_fichevues;
		private static Label label_references;



		/// <summary>
		/// True from the start of RequestDataAsync until its finally block, including while
		/// ParseData runs.
		/// </summary>
		private static bool loading = false;

		/// <summary>
		/// This is async void, so callers cannot await it. Every failure is caught here and shown
		/// by turning the connecting label red.
		/// </summary>
		private static async void RequestDataAsync()
		{
			using (HttpClient http = new HttpClient ()) {
				string jsonString = "";
				LorbevikDataJson data = null;

				loading = true;
				try {
					jsonString = await http.GetStringAsync ("https://fiches.example/data/");

					Device.BeginInvokeOnMainThread (() => {
						progress_connecting.ProgressTo(0.5, 250, Easing.Linear);
					});

					// ConfigureAwait(false) lets the rest of this method, including ParseData and
					// its database saves, run off the UI thread.
					data = await Task.Run(() => JsonConvert.DeserializeObject<LorbevikDataJson>
						(jsonString)).ConfigureAwait(false);

					Device.BeginInvokeOnMainThread (() => {
						progress_connecting.ProgressTo(1.0, 250, Easing.Linear);
						label_connecting.TextColor = Color.Green;
					});

					if (App.db == null) 
						App.db = new LorbevikDataBase ();

					//Parse Data
					ParseData(data);
				} catch (Exception) {
					// Reached by any exception not caught inside ParseData, such as a failed
					// request or deserialization. The bars that already advanced are left as they
					// are.
					Device.BeginInvokeOnMainThread (() => label_connecting.TextColor = Color.Red);
				} finally {
					loading = false;
				}
			}
		}

		/// <summary>
		/// Maps each JSON collection to model objects and saves them one at a time in a fixed
		/// order: brands, galleries, fiches, fiche views, references. Each stage counts its
		/// successful saves. A failed save turns that stage's label red, and since its count can
		/// then no longer reach the total, the label never turns green.
		/// </summary>
		public static void ParseData(LorbevikDataJson data)
		{
			// Called on every ParseData run, before the first Mapper.Map.
			new Bootstrapper ().Automapper ();

			ICollection<Brand> b = Mapper.Map<ICollection<Brand>> (data.brands);
			int cnt = b.Count;
			int i = 0;
			foreach (Brand brand in b) {
				try {
					App.db.SaveBrand (brand);
					i++;
					// Copied into per-iteration locals so each posted lambda sees the count at its
					// own save rather than the final value of i. With 4 brands, the second save
					// posts 2/4, moving the bar to 0.5 and showing the label text followed by 2/4.
					int done = i, total = cnt;


					Device.BeginInvokeOnMainThread (() => {
						progress_brand.ProgressTo(1.0 * done / total, 250, Easing.Linear);
						label_brand.Text = Translate.SynchronizationBrandLabel+" "+done+"/"+total;

						// Only reached when every brand saved. An empty collection posts nothing,
						// so its bar stays at 0.
						if (done == total)
							label_brand.TextColor = Color.Green;
					});
				
				} catch (Exception) {
					Device.BeginInvokeOnMainThread (() => label_brand.TextColor = Color.Red);
				}
			}

			ICollection<Gallery> g = Mapper.Map<ICollection<Gallery>> (data.galleries);
			cnt = g.Count;
			i = 0;
			foreach (Gallery galerie in g) {
				try {
					App.db.SaveGallery (galerie);
					i++;
					int done = i, total = cnt;

					Device.BeginInvokeOnMainThread (() => {
						progress_gallery.ProgressTo(1.0 * done / total, 250, Easing.Linear);
						label_gallery.Text = Translate.SynchronizationGalleryLabel+" "+done+"/"+total;

						if (done == total)
							label_gallery.TextColor = Color.Green;
					});
				} catch (Exception) {
					Device.BeginInvokeOnMainThread (() => label_gallery.TextColor = Color.Red);
				}
			}

			ICollection<Fiche> f = Mapper.Map<ICollection<Fiche>> (data.fiches);
			cnt = f.Count;
			i = 0;
			foreach (Fiche fiche in f) {
				try {
					App.db.SaveFiche (fiche);
					i++;
					int done = i, total = cnt;

					Device.BeginInvokeOnMainThread (() => {
						progress_fiche.ProgressTo(1.0 * done / total, 250, Easing.Linear);
						label_fiche.Text = Translate.SynchronizationFicheLabel+" "+done+"/"+total;

						if (done == total)
							label_fiche.TextColor = Color.Green;
					});
				} catch (Exception) {
					Device.BeginInvokeOnMainThread (() => label_fiche.TextColor = Color.Red);
				}
			}

			ICollection<FicheVues> v = Mapper.Map<ICollection<FicheVues>> (data.fichevues);
			cnt = v.Count;
			i = 0;
			foreach (FicheVues fichevues in v) {
				try {
					App.db.SaveFicheVues (fichevues);
					i++;
					int done = i, total = cnt;

					Device.BeginInvokeOnMainThread (() => {
						progress_fichevues.ProgressTo(1.0 * done / total, 250, Easing.Linear);
						label_fichevues.Text = Translate.SynchronizationFicheVuesLabel+" "+done+"/"+total;

						if (done == total)
							label_fichevues.TextColor = Color.Green;
					});
				} catch (Exception) {
					Device.BeginInvokeOnMainThread (() => label_fichevues.TextColor = Color.Red);
				}
			}

			ICollection<Reference> r = Mapper.Map<ICollection<Reference>> (data.references);
			cnt = r.Count;
			i = 0;
			foreach (Reference reference in r) {
				try {
					App.db.SaveReference (reference);
					i++;
					int done = i, total = cnt;

					Device.BeginInvokeOnMainThread (() => {
						progress_references.ProgressTo(1.0 * done / total, 250, Easing.Linear);
						label_references.Text = Translate.SynchronizationReferenceLabel+" "+done+"/"+total;

						if (done == total)
							label_references.TextColor = Color.Green;
					});
				} catch (Exception) {
					Device.BeginInvokeOnMainThread (() => label_references.TextColor = Color.Red);
				}
			}

			// Set after all five stages, even if some saves failed.
			App.NeedReload = true;
		}
	}
}

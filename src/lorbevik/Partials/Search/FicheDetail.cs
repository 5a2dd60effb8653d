/*
 * Two label styles for fiche details, both truncating overflowing text at the end; FicheDetail2
 * also colors its text yellow (#FFF200).
 */
using Xamarin.Forms;
using LorbeVik.Models;

namespace LorbeVik.Partials.Search
{
	class FicheDetail2 : Label
	{
		public FicheDetail2 (string txt)
		{
			Text = txt;
			LineBreakMode = Xamarin.Forms.LineBreakMode.TailTruncation;
			TextColor = Color.FromHex ("#FFF200");
		}
	}
	class FicheDetail1 : Label
	{
		public FicheDetail1 (string txt)
		{
			Text = txt;
			LineBreakMode = Xamarin.Forms.LineBreakMode.TailTruncation;
		}
	}
}

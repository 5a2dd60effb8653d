/*
 * Label that displays the given text in bold.
 */
using Xamarin.Forms;
using LorbeVik.Models;

namespace LorbeVik.Partials.Search
{
	class FicheName : Label
	{
		public FicheName (string txt)
		{
			Text = txt;
			FontAttributes = FontAttributes.Bold;
		}
	}
}

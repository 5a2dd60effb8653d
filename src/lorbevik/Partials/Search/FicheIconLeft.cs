/*
 * Image shown with whatever ImageSource the caller passes in.
 */
using Xamarin.Forms;
using LorbeVik.Utils;

namespace LorbeVik.Partials.Search
{
	class FicheIconLeft : Image
	{
		public FicheIconLeft (ImageSource src)
		{
			Source = src;
		}
	}
}

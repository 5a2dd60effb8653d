/*
 * Image whose source is loaded by name through SharedResource.getFile.
 */
using Xamarin.Forms;
using LorbeVik.Utils;

namespace LorbeVik.Partials.Home
{
	public class MenuIconLeft : Image
	{
		public MenuIconLeft (string img_name)
		{
			Source = SharedResource.getFile (img_name);
		}
	}
}

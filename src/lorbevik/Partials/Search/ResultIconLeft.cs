/*
 * An image whose source is looked up by name through SharedResource.
 */
using Xamarin.Forms;
using LorbeVik.Utils;

namespace LorbeVik.Partials.Search
{
	class ResultIconLeft: Image
	{
		public ResultIconLeft(string img_name)
		{
			this.Source = SharedResource.getFile(img_name);
		}	
	}
}

/*
 * Holds one RecyclerView cell that shows an image file in a zoomable view inside a white container
 * with rounded corners. SetData decodes the file on the calling thread and builds a new background
 * on every bind.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using lorbevik.Droid.UIElements;
using Android.Content.Res;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.Utils.Holders
{
    class WebpViewHolder : RecyclerView.ViewHolder
    {
        /// <inheritdoc cref="UIScaleImageView"/>
        protected UIScaleImageView UIScaleImageView { get; private set; }
        /// <inheritdoc cref="RelativeLayout"/>
        protected RelativeLayout ContainerView { get; private set; }
        public WebpViewHolder(View pView) : base(pView)
        {
            ContainerView = pView.FindViewById(Resource.Id.relativeLayout) as RelativeLayout;
            UIScaleImageView = pView.FindViewById(Resource.Id.scaleImageView) as UIScaleImageView;
        }

        /// <summary>
        /// Nastavi vnitrek na obrazek a pozadi
        /// </summary>
        /// <param name="pFilename">Cesta k webp souboru</param>
        public void SetData(string pFilename)
        {
            
            var backgroundDrawable = new GradientDrawable();
            backgroundDrawable.SetColor(Color.White);
            backgroundDrawable.SetCornerRadius(10.ToDP());

            UIScaleImageView.MaximumZoomScale = 3;
            // The name is resolved under files/ through core.PCL.storage, so "a.webp" becomes the
            // storage path for files/a.webp.
            UIScaleImageView.SetImageBitmap(BitmapFactory.DecodeFile(core.PCL.storage.GetFilenamePath($"files/{pFilename}")));
            ContainerView.Background = backgroundDrawable;
            // With the background as its outline and ClipToOutline on, the container clips
            // children such as the image to the rounded corners.
            ContainerView.OutlineProvider = ViewOutlineProvider.Background;
            ContainerView.ClipToOutline = true;
        }
    }
}

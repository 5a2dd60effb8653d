/*
 * Replaces the Android renderer of every Xamarin.Forms WebView so that pages allow pinch zoom but
 * show no zoom buttons.
 */
using System.ComponentModel;
using Android.Webkit;
using LorbeVik;
using LorbeVik.Droid.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof (Xamarin.Forms.WebView), typeof (ZoomableWebViewRenderer))]

namespace LorbeVik.Droid.Utils
{
	public class ZoomableWebViewRenderer : WebViewRenderer
	{
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Control stays null until the native view exists, so the settings are reapplied on
			// each property change.
			if (Control != null)
			{
				Control.Settings.BuiltInZoomControls = true;
				Control.Settings.DisplayZoomControls = false;
			}

			base.OnElementPropertyChanged(sender, e);
		}
	}
}

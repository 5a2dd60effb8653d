/*
 * Provides the Android notification module as a direct subclass of the core notification module,
 * adding nothing beyond passing the core instance to the base constructor.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using Java.Util;
using Math = System.Math;
using lorbevik.Droid.Interfaces;

namespace lorbevik.Droid.Modules
{
    class Notification : core.Modules.Notification
    {
        public Notification(PCL pCore) : base(pCore)
        {
        }
    }
}

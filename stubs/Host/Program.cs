// Stand-in for the device: runs the app in the Android stand-in and answers user actions read on standard input.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Host
{
    /// <summary>
    /// `Host &lt;dataDir&gt; [&lt;url&gt;]`: the data folder is the device's storage (a second run on it is the app's next launch).
    /// Launches the MainLauncher activity (or, with a url, opens that link with the app as its cold start), then reads one action per line and answers, ending each answer with
    /// `> ok` or `> error: ...`. An exception out of the app is a crash: `> crash: ...` and exit code 1.
    /// </summary>
    internal static class Program
    {
        /// <summary>A wrong action (unknown view, bad argument): answered with `> error:`, the app goes on.</summary>
        sealed class ActionException : Exception
        {
            internal ActionException(string pMessage) : base(pMessage) { }
        }

        static Assembly sApp;

        static int Main(string[] pArgs)
        {
            if (pArgs.Length != 1 && pArgs.Length != 2)
            {
                Console.Error.WriteLine("usage: Host <dataDir> [<url>]");
                return 2;
            }
            Console.OutputEncoding = new UTF8Encoding(false);
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Crash(e.ExceptionObject);
            string vData = Path.GetFullPath(pArgs[0]);
            Directory.CreateDirectory(Path.Combine(vData, "Documents"));
            // Environment.SpecialFolder.MyDocuments is the app's private folder on a device: $HOME/Documents here.
            Environment.SetEnvironmentVariable("HOME", vData);

            sApp = Assembly.Load("lorbevik.Droid");
            string vAppDir = Path.GetDirectoryName(sApp.Location);
            Device.DataDir = vData;
            Device.AssetsDir = Path.Combine(vAppDir, "Assets");
            ReadManifest(vAppDir);
            ResourceTable.Load(Path.Combine(vAppDir, "Resources"), sApp.GetType("lorbevik.Droid.Resource", true));
            UiThread.Attach();
            Application.Context = new Application();

            var vLines = new BlockingCollection<string>();
            var vReader = new Thread(() =>
            {
                string vLine;
                while ((vLine = Console.In.ReadLine()) != null) vLines.Add(vLine);
                vLines.CompleteAdding();
            }) { IsBackground = true };
            try
            {
                Type vLauncher = sApp.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (pArgs.Length == 2) Link(pArgs[1]);
                else Device.Launch(vLauncher, new Intent(Intent.ActionMain));
                UiThread.Pump(100);
                vReader.Start();
                while (true)
                {
                    if (!vLines.TryTake(out string vLine))
                    {
                        if (vLines.IsCompleted) return 0;
                        UiThread.Pump(50);
                        continue;
                    }
                    vLine = vLine.Trim();
                    if (vLine.Length == 0) continue;
                    try
                    {
                        if (!Do(vLine)) return 0;
                        if (Device.Activities.Count == 0)
                        {
                            // The app finished its last activity: it has exited.
                            Answer("exited");
                            Answer("> ok");
                            return 0;
                        }
                        Answer("> ok");
                    }
                    catch (ActionException e)
                    {
                        Answer("> error: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Crash(e);
                return 1;
            }
        }

        static void Answer(string pLine) => Device.Print(pLine);

        static void Crash(object pException)
        {
            Answer("> crash: " + pException);
            Environment.Exit(1);
        }

        /// <summary>Package name and version from the app's AndroidManifest.xml when it is beside the app, else from the assembly.</summary>
        static void ReadManifest(string pAppDir)
        {
            string vFile = new[] { "AndroidManifest.xml", "Properties/AndroidManifest.xml" }.Select(f => Path.Combine(pAppDir, f)).FirstOrDefault(File.Exists);
            XNamespace vAndroid = "http://schemas.android.com/apk/res/android";
            XElement vRoot = vFile == null ? null : XDocument.Load(vFile).Root;
            Device.PackageName = (string)vRoot?.Attribute("package") ?? sApp.GetName().Name;
            Device.VersionName = (string)vRoot?.Attribute(vAndroid + "versionName") ?? sApp.GetName().Version.ToString(3);
        }

        /// <summary>Runs one action, lets the app work ~100 ms, then answers. False on quit.</summary>
        static bool Do(string pLine)
        {
            int vSpace = pLine.IndexOf(' ');
            string vVerb = vSpace < 0 ? pLine : pLine.Substring(0, vSpace);
            string vArg = vSpace < 0 ? "" : pLine.Substring(vSpace + 1).Trim();
            switch (vVerb)
            {
                case "screen": break;
                case "tap": Tap(vArg); break;
                case "doubletap": DoubleTap(vArg); break;
                case "type": TypeText(vArg); break;
                case "back": Back(); break;
                case "swipe": Swipe(vArg); break;
                case "link": Link(vArg); break;
                case "scan":
                    if (ZXing.Mobile.ZXingSurfaceView.Active == null) throw new ActionException("no camera is scanning");
                    ZXing.Mobile.ZXingSurfaceView.Active.Deliver(vArg);
                    break;
                case "grant": Device.AnswerPermission(Permissions(vArg), true); break;
                case "deny": Device.AnswerPermission(Permissions(vArg), false); break;
                case "cancel": Device.CancelPermission(Permissions(vArg)); break;
                case "noapp":
                    if (vArg.Length == 0) throw new ActionException("usage: noapp <scheme | type | all>");
                    Device.NoApp.Add(vArg);
                    break;
                case "offline": Device.Online = false; break;
                case "online": Device.Online = true; break;
                case "location":
                    bool vNetwork = vArg.StartsWith("network ");
                    string[] vParts = (vNetwork ? vArg.Substring(8) : vArg).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (vParts.Length != 2 || !double.TryParse(vParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double vLat) || !double.TryParse(vParts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double vLon)) throw new ActionException("usage: location [network] <lat> <lon>");
                    Device.SetLocation(vLat, vLon, vNetwork);
                    break;
                case "wait":
                    if (!int.TryParse(vArg, out int vMs)) throw new ActionException("usage: wait <ms>");
                    UiThread.Pump(vMs);
                    break;
                case "quit":
                    Answer("> ok");
                    return false;
                default: throw new ActionException("unknown action " + vVerb);
            }
            UiThread.RunUntilIdle();
            UiThread.Pump(100);
            if (vVerb == "screen") Screen();
            return true;
        }

        static string[] Permissions(string pName)
        {
            switch (pName)
            {
                case "camera": return new[] { Android.Manifest.Permission.Camera };
                case "flashlight": return new[] { Android.Manifest.Permission.Flashlight };
                case "location": return new[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation };
                default: throw new ActionException("unknown permission " + pName);
            }
        }

        #region Screen
        /// <summary>The topmost dialog's window, else the top activity's.</summary>
        static View Surface()
        {
            if (Dialog.Showing.Count > 0) return Dialog.Showing[Dialog.Showing.Count - 1].Window.DecorView;
            if (Device.Top == null) throw new ActionException("no activity");
            return Device.Top.Window.DecorView;
        }

        /// <summary>Snackbar, toast, dialogs (top first), the top activity's views, the torch while the camera is on screen, options menu, a pending permission request.</summary>
        static void Screen()
        {
            var vSnackbar = Google.Android.Material.Snackbar.Snackbar.Current;
            if (vSnackbar != null) Answer("snackbar: \"" + vSnackbar.Text + "\"" + (vSnackbar.ActionText != null ? " action \"" + vSnackbar.ActionText + "\"" : ""));
            if (Toast.Current != null) Answer("toast: " + Toast.Current.Text);
            foreach (Dialog d in Enumerable.Reverse(Dialog.Showing.ToList()))
            {
                Answer("dialog: " + d.GetType().Name);
                ViewTree.Draw(d.Window.DecorView);
                Print(d.Window.DecorView, 1);
            }
            Activity vTop = Device.Top;
            if (vTop == null) return;
            Answer("activity: " + vTop.GetType().Name);
            ViewTree.Draw(vTop.Window.DecorView);
            Print(vTop.Window.DecorView, 1);
            var vCamera = Visible(vTop.Window.DecorView).OfType<ZXing.Mobile.ZXingSurfaceView>().FirstOrDefault();
            if (vCamera != null) Answer("torch: " + (vCamera.IsTorchOn ? "on" : "off"));
            for (int i = 0; i < vTop.OptionsMenu.Size(); i++)
            {
                IMenuItem vItem = vTop.OptionsMenu.GetItem(i);
                string vName = ResourceTable.NameOf(vItem.ItemId);
                if (vItem.IsVisible) Answer("menu:" + (vName != null ? " " + vName : "") + " \"" + vItem.Title + "\"" + (vItem.IsEnabled ? "" : " [disabled]"));
            }
            if (Device.PendingPermission != null) Answer("permission request: " + string.Join(" ", Device.PendingPermission.Value.Permissions));
        }

        /// <summary>One line per visible view: type, id name, "text" or hint, [checked], [picture] (a bitmap shown), image=&lt;drawable name&gt;, [disabled]; children indented.</summary>
        static void Print(View pView, int pDepth)
        {
            if (pView.Visibility != ViewStates.Visible) return;
            var vLine = new StringBuilder(new string(' ', pDepth * 2)).Append(pView.GetType().Name);
            string vId = pView.Id > 0 ? ResourceTable.NameOf(pView.Id) : null;
            if (vId != null) vLine.Append(' ').Append(vId);
            if (pView is TextView vText)
            {
                if (!string.IsNullOrEmpty(vText.Text)) vLine.Append(" \"").Append(vText.Text.Replace("\n", "\\n")).Append('"');
                else if (!string.IsNullOrEmpty(vText.Hint)) vLine.Append(" hint=\"").Append(vText.Hint).Append('"');
            }
            if (pView is CompoundButton vButton && vButton.Checked) vLine.Append(" [checked]");
            if (pView is Google.Android.Material.BottomNavigation.BottomNavigationItemView vItem && vItem.StandInChecked) vLine.Append(" [checked]");
            if (pView is ImageView vImage && vImage.ImageBitmap != null) vLine.Append(" [picture]");
            if (pView is ImageView vShown && ImageName(vShown) is string vImageName) vLine.Append(" image=").Append(vImageName);
            if (!pView.Enabled) vLine.Append(" [disabled]");
            if (pView.ScaleX != 1) vLine.Append(FormattableString.Invariant($" [zoom {pView.ScaleX}x at {pView.PivotX},{pView.PivotY}]"));
            Answer(vLine.ToString());
            if (pView is ViewGroup vGroup)
            {
                for (int i = 0; i < vGroup.ChildCount; i++)
                {
                    if (vGroup.GetChildAt(i) != null) Print(vGroup.GetChildAt(i), pDepth + 1);
                }
            }
        }

        /// <summary>The name of the drawable resource an image view shows (set as a resource or loaded from one), or null.</summary>
        static string ImageName(ImageView pImage) => ResourceTable.NameOf("Drawable", pImage.ImageResource != 0 ? pImage.ImageResource : pImage.Drawable?.StandInResource ?? 0);

        /// <summary>
        /// A visible view of the surface by id name, or (quoted, or no such id) by its exact text;
        /// `&lt;id-name&gt; in "&lt;text&gt;"` is the view with that id nearest the view with that text (a list row's own toggle).
        /// </summary>
        static View Find(View pSurface, string pTarget)
        {
            int vIn = pTarget.IndexOf(" in \"");
            if (vIn > 0)
            {
                int vRowId = ResourceTable.IdOf(pTarget.Substring(0, vIn).Trim());
                for (View v = Find(pSurface, pTarget.Substring(vIn + 4).Trim()); v != null && vRowId != 0; v = v.Parent)
                {
                    View vInRow = Visible(v).FirstOrDefault(c => c.Id == vRowId);
                    if (vInRow != null) return vInRow;
                }
                return null;
            }
            bool vQuoted = pTarget.Length > 1 && pTarget.StartsWith("\"") && pTarget.EndsWith("\"");
            string vText = vQuoted ? pTarget.Substring(1, pTarget.Length - 2) : pTarget;
            int vId = vQuoted ? 0 : ResourceTable.IdOf(pTarget);
            View vFound = null;
            if (vId != 0) vFound = Visible(pSurface).FirstOrDefault(v => v.Id == vId);
            return vFound ?? Visible(pSurface).FirstOrDefault(v => v is TextView t && t.Text?.Trim() == vText);
        }

        static System.Collections.Generic.IEnumerable<View> Visible(View pView)
        {
            if (pView.Visibility != ViewStates.Visible) yield break;
            yield return pView;
            if (pView is ViewGroup vGroup)
            {
                for (int i = 0; i < vGroup.ChildCount; i++)
                {
                    if (vGroup.GetChildAt(i) == null) continue;
                    foreach (View v in Visible(vGroup.GetChildAt(i))) yield return v;
                }
            }
        }
        #endregion

        #region Actions
        /// <summary>The snackbar action, a view of the top surface (clicking its nearest clickable ancestor), or an options menu item.</summary>
        static void Tap(string pTarget)
        {
            if (pTarget.Length == 0) throw new ActionException("usage: tap <id-name | \"visible text\">");
            string vText = pTarget.Trim('"');
            var vSnackbar = Google.Android.Material.Snackbar.Snackbar.Current;
            if (vSnackbar != null && vSnackbar.ActionText == vText)
            {
                vSnackbar.PerformAction();
                return;
            }
            View vSurface = Surface();
            ViewTree.Draw(vSurface);
            View vView = Find(vSurface, pTarget);
            if (vView != null)
            {
                View vClickable = vView;
                // A switch or check box takes a tap itself (it toggles), like any view with a click handler.
                while (vClickable != null && !vClickable.HasClickHandler && !(vClickable is CompoundButton)) vClickable = vClickable.Parent;
                if (vClickable == null) throw new ActionException(pTarget + " does nothing when tapped");
                vClickable.PerformClick();
                return;
            }
            Activity vTop = Device.Top;
            if (Dialog.Showing.Count > 0 || vTop == null) throw new ActionException(pTarget + " is not on screen");
            if (vText == "up")
            {
                vTop.StandInSelect(new StandIn.MenuItem(0, Android.Resource.Id.Home, 0, "up"));
                return;
            }
            int vId = ResourceTable.IdOf(vText);
            for (int i = 0; i < vTop.OptionsMenu.Size(); i++)
            {
                IMenuItem vItem = vTop.OptionsMenu.GetItem(i);
                if (vItem.IsVisible && (vItem.Title == vText || (vId != 0 && vItem.ItemId == vId)))
                {
                    if (!vItem.IsEnabled) throw new ActionException(pTarget + " is disabled");
                    vTop.StandInSelect(vItem);
                    return;
                }
            }
            throw new ActionException(pTarget + " is not on screen");
        }

        /// <summary>Two quick taps at the centre of a view of the top surface: Down, Up, Down, Up to its touch handling, 100 ms apart.</summary>
        static void DoubleTap(string pTarget)
        {
            if (pTarget.Length == 0) throw new ActionException("usage: doubletap <id-name | \"visible text\">");
            View vSurface = Surface();
            ViewTree.Draw(vSurface);
            View vView = Find(vSurface, pTarget) ?? throw new ActionException(pTarget + " is not on screen");
            long vTime = UiThread.Now;
            for (int i = 0; i < 4; i++) vView.StandInTouch(MotionEvent.Obtain(vTime, vTime + i * 100, i % 2 == 0 ? MotionEventActions.Down : MotionEventActions.Up, vView.Width / 2, vView.Height / 2, 0));
        }

        /// <summary>Sets the text of an edit field of the top surface.</summary>
        static void TypeText(string pArg)
        {
            int vSpace = pArg.IndexOf(' ');
            string vTarget = vSpace < 0 ? pArg : pArg.Substring(0, vSpace);
            View vView = Find(Surface(), vTarget);
            if (!(vView is TextView vText)) throw new ActionException(vTarget + " is not a text field on screen");
            vText.Text = vSpace < 0 ? "" : pArg.Substring(vSpace + 1);
        }

        /// <summary>A swipe across the first paging list of the top surface: left shows the next page, right the previous one.</summary>
        static void Swipe(string pDirection)
        {
            if (pDirection != "left" && pDirection != "right") throw new ActionException("usage: swipe <left|right>");
            View vSurface = Surface();
            ViewTree.Draw(vSurface);
            int vPages = pDirection == "left" ? 1 : -1;
            if (!Visible(vSurface).OfType<AndroidX.RecyclerView.Widget.RecyclerView>().Any(r => r.StandInSwipe(vPages))) throw new ActionException("no pages to swipe on screen");
        }

        /// <summary>The back key: cancels the top dialog, else goes to the top activity.</summary>
        static void Back()
        {
            if (Dialog.Showing.Count > 0) Dialog.Showing[Dialog.Showing.Count - 1].OnBackPressed();
            else if (Device.Top != null) Device.Top.OnBackPressed();
            else throw new ActionException("no activity");
        }

        /// <summary>The user opens a link with the app: ACTION_VIEW to MainActivity (its running instance gets OnNewIntent).</summary>
        static void Link(string pUrl)
        {
            Type vMain = sApp.GetType("lorbevik.Droid.Activities.MainActivity", true);
            var vIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(pUrl), Application.Context, vMain);
            vIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            Device.Launch(vMain, vIntent);
        }
        #endregion
    }
}

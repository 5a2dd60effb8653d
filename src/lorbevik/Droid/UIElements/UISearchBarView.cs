/*
 * Drives a search bar through three states: OFF, WRITE and WRITECLEAR. Each state shows or hides
 * the cancel text and the clear image. A tap on the container or the input calls EditingStarted,
 * which raises OnSearchStarted, enters WRITE, subscribes OnTextChanged and opens the keyboard.
 * Each non-empty text change enters WRITECLEAR and passes the text to OnSearch, and erasing the
 * text returns to WRITE. Cancel calls EditingEnded, which hides the keyboard and empties the input
 * at once, but enters OFF and raises OnSearchEnded only in the DelayExecution(200) callback.
 */
using System;
using Android.Text;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using lorbevik.Droid.Utils;
using PopupMenu = AndroidX.AppCompat.Widget.PopupMenu;
using System.Runtime;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.UIElements
{
    /// <summary>
    /// Obsahuje kontrolu searchbaru
    /// </summary>
    public class UISearchBarView
    {
        protected View View { get; private set; }

        public Action? OnSearchStarted;
        public Action? OnSearchEnded;
        public Action<string>? OnSearch;

        protected RelativeLayout SearchViewContainer { get; private set; }
        protected View SearchContainer { get; private set; }
        protected View CloseImageView { get; private set; }
        protected TextView CancelTextView { get; private set; }
        protected EditText InputEditText { get; private set; }

        private SearchState currentState = SearchState.OFF;
        private enum SearchState
        {
            OFF = 0,
            WRITE = 1,
            WRITECLEAR = 2,
        }

        public UISearchBarView(View pView)
        {
            View = pView;
            SearchViewContainer = pView.FindViewById<RelativeLayout>(Resource.Id.searchViewContainer);
            SearchContainer = pView.FindViewById(Resource.Id.searchContainer);
            InputEditText = pView.FindViewById<EditText>(Resource.Id.inputEditText);
            CloseImageView = pView.FindViewById(Resource.Id.closeImageView);
            CancelTextView = pView.FindViewById<TextView>(Resource.Id.cancelTextView);

            pView.FindViewById(Resource.Id.searchViewContainer).Click += delegate
            {
                EditingStarted();
            };

            CancelTextView.Click += OnCancelButtonClicked;
            CloseImageView.Click += OnClearButtonClicked;
            // The input starts non-focusable, so a tap raises Click, which leads to
            // EditingStarted, instead of focusing it. EditingStarted and SetInput turn focus on
            // again, and EditingEnded turns it off.
            InputEditText.Focusable = false;
            InputEditText.FocusableInTouchMode = false;
            InputEditText.Click += (object s, EventArgs e) =>
            {
                EditingStarted();
            };
        }

        public void InflateViewTheme(Color pBackgroundColor, Color pTextColor, Color pHintColor, Color pCancelColor)
        {
            InputEditText.SetHintTextColor(pHintColor);
            InputEditText.SetTextColor(pTextColor);
            CancelTextView.SetTextColor(pCancelColor);

            GradientDrawable backgroundDrawable = new GradientDrawable();
            backgroundDrawable.SetColor(pBackgroundColor);
            backgroundDrawable.SetCornerRadius(10.ToDP());
            SearchViewContainer.Background = backgroundDrawable;
        }

        public void SetSearchInputHint(string pHint)
        {
            InputEditText.Hint = pHint;
        }

        public void SetCancelButtonText(string pText)
        {
            CancelTextView.Text = pText;
        }


        /// <summary>
        /// This handler is attached only while editing. Example: typing "ab" enters WRITECLEAR and
        /// sends "ab" to OnSearch. Deleting back to "" calls the clear handler, which moves to
        /// WRITE and empties the input with this handler detached, so it is not re-entered and
        /// OnSearch is not told about the empty text.
        /// </summary>
        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (e.Text.ToString() != string.Empty)
            {
                MoveTo(SearchState.WRITECLEAR);
                OnQuery(e.Text.ToString());
            }
            else
            {
                OnClearButtonClicked(this, null);
            }
        }

        private void OnQuery(string pQuery)
        {
            if (string.IsNullOrEmpty(pQuery)) return;

            core.PCL.logger.Debug($"Apply search on {pQuery}");
            OnSearch?.Invoke(pQuery);
        }

        private void OnClearButtonClicked(object? sender, EventArgs? e)
        {
            // The clear image is Gone in OFF and WRITE, so this acts only from WRITECLEAR; an
            // empty text change while in WRITE does nothing.
            if (CloseImageView.Visibility == ViewStates.Gone) return;

            MoveTo(SearchState.WRITE);
        }

        private void OnCancelButtonClicked(object? sender, EventArgs e)
        {
            if (CancelTextView.Visibility == ViewStates.Gone) return;

            EditingEnded();
        }

        /// <summary>
        /// Detaching first keeps the empty text from reaching OnTextChanged. The handler is
        /// reattached afterwards whether or not it was attached before, which is how MoveTo(WRITE)
        /// leaves it subscribed.
        /// </summary>
        private void SafeErase()
        {
            InputEditText.TextChanged -= OnTextChanged;
            InputEditText.Text = string.Empty;
            InputEditText.TextChanged += OnTextChanged;
        }

        public void SetInput(string pText)
        {
            // MoveTo(WRITE) empties the input and subscribes the handler. The new text is then set
            // with the handler detached, so OnSearch is not raised, the state stays WRITE and the
            // clear image stays hidden even for non-empty text; OnSearchStarted is not raised
            // either.
            MoveTo(SearchState.WRITE);
            InputEditText.TextChanged -= OnTextChanged;
            InputEditText.Text = pText;
            InputEditText.TextChanged += OnTextChanged;
            InputEditText.Focusable = true;
            InputEditText.FocusableInTouchMode = true;
            InputEditText.Clickable = true;
        }

        /// <summary>
        /// The cancel text is visible in every state but OFF. WRITE also empties the input and
        /// hides the clear image, while WRITECLEAR only shows the clear image and keeps the text.
        /// </summary>
        private void MoveTo(SearchState pState)
        {
            switch (pState)
            {
                case SearchState.OFF:
                    {
                        CancelTextView.Visibility = ViewStates.Gone;
                        CloseImageView.Visibility = ViewStates.Gone;
                    }
                    break;
                default:
                    {
                        CancelTextView.Visibility = ViewStates.Visible;

                        if (pState == SearchState.WRITE)
                        {
                            SafeErase();
                            CloseImageView.Visibility = ViewStates.Gone;
                        }
                        else if (pState == SearchState.WRITECLEAR)
                        {
                            CloseImageView.Visibility = ViewStates.Visible;
                        }
                    }
                    break;
            }

            currentState = pState;
        }

        public bool IsActive { get => currentState == SearchState.WRITE || currentState == SearchState.WRITECLEAR; }

        /// <summary>
        /// Subscribes to text changes only on the way into editing; MoveTo already subscribed
        /// through SafeErase, so the handler is removed before it is added to keep one.
        /// </summary>
        void EditingStarted()
        {
            // A second tap during editing returns here, so OnSearchStarted is raised once per
            // editing session.
            if (IsActive) return;

            OnSearchStarted?.Invoke();

            MoveTo(SearchState.WRITE);
            InputEditText.TextChanged -= OnTextChanged;
            InputEditText.TextChanged += OnTextChanged;
            InputEditText.Focusable = true;
            InputEditText.FocusableInTouchMode = true;
            InputEditText.Clickable = true;
            PCL.Device.ShowKeyboard(InputEditText, PCL.CurrentActivity);

        }

        public void EditingEnded()
        {
            if (currentState == SearchState.OFF) return;

            HideKeyboard();

            InputEditText.ClearFocus();
            // The handler is removed before the text is emptied, so ending a search sends no query
            // and does not take the clear path.
            InputEditText.TextChanged -= OnTextChanged;
            InputEditText.Text = string.Empty;
            InputEditText.Focusable = false;
            InputEditText.FocusableInTouchMode = false;

            // The state stays WRITE or WRITECLEAR until this delayed call runs, so IsActive
            // remains true and any tap reaching EditingStarted in that window is ignored.
            PCL.Tools.DelayExecution(200, delegate
            {
                MoveTo(SearchState.OFF);
                OnSearchEnded?.Invoke();
            });
        }

        public void HideKeyboard()
        {
            PCL.Device.HideKeyboard(InputEditText, PCL.CurrentActivity);
        }

        public void Hide()
        {
            View.Visibility = ViewStates.Gone;
        }

        public void Show()
        {
            View.Visibility = ViewStates.Visible;
        }
    }
}

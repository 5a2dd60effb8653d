/*
 * Draws and drives the letter index bar for an expandable list: a column of section labels along
 * the right edge, plus a large centred preview of the label under the finger. The owning list
 * forwards Draw, OnSizeChanged, SetAdapter and touch events to it. The adapter must implement
 * ISectionIndexer for labels to appear, and touching a label selects the group the indexer maps it
 * to. Visibility moves through hidden, showing, shown and hiding, which SetState enters and which
 * queue delayed message 0 on the handler through Fade.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using lorbevik.Droid.Utils;


namespace lorbevik.Droid.UIElements
{
    internal sealed class UIIndexListViewIndexScroller
    {
        // ------------------------------------------------------------------------
        #region Constructor

        public UIIndexListViewIndexScroller(Context context, ListView lv)
        {
            this.handler = new UIIndexListViewScrollerHandler(this.state, this); // STATE_HIDDEN

            // Density converts dp to pixels; scaledDensity converts sp and is used for text sizes.
            this.density = context.Resources.DisplayMetrics.Density;
            this.scaledDensity = context.Resources.DisplayMetrics.ScaledDensity;
            this.listView = lv;

            this.indexbarWidth = 20.ToDP();
            this.indexbarMargin = 0.ToDP();
            this.indexbarMarginTop = 0.ToDP();

            // This is 5 dp in pixels, e.g. 10 px at density 2. It is trimmed from the bottom of
            // the bar, and the same amount pads the preview text.
            this.indexbarHeightMargin = 5 * this.density;
            this.previewPadding = 5 * this.density;
        }

        #endregion Constructor


        // ------------------------------------------------------------------------
        #region Properties

        public float AlphaRate { get; set; }
        
        #endregion Properties


        // ------------------------------------------------------------------------
        #region Functions

        public void InvalidateList()
        {
            this.listView.Invalidate();
        }

        public void SetIndexColor(Color pColor)
        {
            this.indexColor = pColor;
        }

        public void Draw(Canvas pCanvas)
        {
            Paint indexbarPaint = new Paint();
            indexbarPaint.AntiAlias = true;

            // When no size change has arrived yet, the bar rectangle is first built here from the
            // device width and the list's current height; the last two arguments are not read.
            if (this.indexbarRect == null)
            {
                this.OnSizeChanged(core.PCL.device.Width, this.listView.Height, 20, 20);
            }

            if (this.sections != null && this.sections.Length > 0)
            {
                // currentSection is -1 except while a finger is indexing, so the preview box only
                // appears during a drag on the bar.
                if (this.currentSection >= 0)
                {
                    Paint previewPaint = new Paint();
                    previewPaint.Color = Color.Black;
                    previewPaint.Alpha = 96;
                    previewPaint.AntiAlias = true;
                    previewPaint.SetShadowLayer(3, 0, 0, Color.Argb(64, 0, 0, 0));

                    Paint previewTextPaint = new Paint();
                    previewTextPaint.Color = Color.White;
                    previewTextPaint.AntiAlias = true;
                    previewTextPaint.TextSize = 50 * this.scaledDensity;

                    float previewTextWidth = previewTextPaint.MeasureText(this.sections[this.currentSection]);
                    // The preview is a square whose side is the text height plus padding on both
                    // sides, e.g. a 117 px text height and 10 px padding give 137 px; it is
                    // centred in the list.
                    float previewSize = 2 * this.previewPadding + previewTextPaint.Descent() - previewTextPaint.Ascent();
                    RectF previewRect = new RectF((this.listViewWidth - previewSize) / 2, (this.listViewHeight - previewSize) / 2,
                        (this.listViewWidth - previewSize) / 2 + previewSize, (this.listViewHeight - previewSize) / 2 + previewSize);

                    pCanvas.DrawRoundRect(previewRect, 5 * this.density, 5 * this.density, previewPaint);
                    // The text is centred horizontally in the box, and its baseline sits one
                    // padding plus the ascent below the top, nudged one pixel left and down.
                    pCanvas.DrawText(this.sections[this.currentSection], previewRect.Left + (previewSize - previewTextWidth) / 2 - 1,
                        previewRect.Top + this.previewPadding - previewTextPaint.Ascent() + 1, previewTextPaint);
                }

                indexbarPaint.Color = this.indexColor;
                // The labels fade with the bar's state.
                indexbarPaint.Alpha = (int)(255 * this.AlphaRate);
                indexbarPaint.TextSize = 10 * this.scaledDensity;

                // The bar height is truncated to whole pixels before being split evenly, e.g. 520
                // px over 26 sections gives 20 px per label; paddingTop centres each label's text
                // height in its slot.
                float sectionHeight = ((int)this.indexbarRect.Height() - 2 * this.indexbarMargin) / this.sections.Length;
                float paddingTop = (sectionHeight - (indexbarPaint.Descent() - indexbarPaint.Ascent())) / 2;
                for (int i = 0; i < this.sections.Length; i++)
                {
                    float paddingLeft = (this.indexbarWidth - indexbarPaint.MeasureText(this.sections[i])) / 2;
                    
                    // Labels are centred in the bar width and shifted right a further 2 dp; the
                    // baseline is the slot top plus padding minus the negative ascent.
                    pCanvas.DrawText(this.sections[i], this.indexbarRect.Left + paddingLeft + 2.ToDP(),
                        this.indexbarRect.Top + sectionHeight * i + paddingTop - indexbarPaint.Ascent(), indexbarPaint);
                }
            }
        }

        private void RefreshList(int pPosition)
        {
            var listView = this.listView as ExpandableListView;

            // Only a BaseExpandableListAdapter can be told to refresh; the section's position is
            // then used as a group position to select.
            var adapter = listView.ExpandableListAdapter as BaseExpandableListAdapter;
            if (adapter != null)
                adapter.NotifyDataSetChanged();

            listView?.SetSelectedGroup(pPosition);
        }

        #endregion Functions


        // ------------------------------------------------------------------------
        public bool OnTouchEvent(MotionEvent pMotionEvent)
        {
            switch (pMotionEvent.Action)
            {
                case MotionEventActions.Down:
                    // A press starts indexing only when the bar is not hidden and the point is
                    // inside it; otherwise the event falls through to the list.
                    if (this.state != STATE_HIDDEN && this.Contains(pMotionEvent.GetX(), pMotionEvent.GetY()))
                    {
                        this.isIndexing = true;

                        this.currentSection = this.GetSectionByPoint(pMotionEvent.GetY());

                        // A position of -1 means the indexer has no group for this section, so
                        // only a relayout is requested.
                        int position = this.sectionIndexer.GetPositionForSection(this.currentSection);
                        if (position != -1)
                            this.RefreshList(position);
                        else
                            this.listView.RequestLayout();

                        return true;
                    }

                    break;

                case MotionEventActions.Move:
                    if (this.isIndexing)
                    {
                        // The hit test result is discarded, so once indexing has started the
                        // finger may leave the bar; GetSectionByPoint then clamps to the first or
                        // last section.
                        this.Contains(pMotionEvent.GetX(), pMotionEvent.GetY());

                        this.currentSection = this.GetSectionByPoint(pMotionEvent.GetY());

                        int position = this.sectionIndexer.GetPositionForSection(this.currentSection);
                        if (position != -1)
                            this.RefreshList(position);
                        else
                            this.listView.RequestLayout();

                        return true;
                    }

                    break;

                case MotionEventActions.Up:
                    if (this.isIndexing)
                    {
                        this.isIndexing = false;
                        // Resetting to -1 removes the preview box on the next draw.
                        this.currentSection = -1;
                    }

                    // Lifting the finger while the bar is fully shown starts the fade-out and
                    // consumes the event.
                    if (this.state == STATE_SHOWN)
                    {
                        this.SetState(STATE_HIDING);
                        return true;
                    }

                    break;
            } // switch

            return false;
        }

        public void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            this.listViewWidth = w;
            this.listViewHeight = h;

            // The bar hugs the right edge: it is indexbarWidth wide, ends indexbarMargin from the
            // right, and runs from the top margins down to indexbarHeightMargin above the bottom.
            this.indexbarRect = new RectF(w - this.indexbarMargin - this.indexbarWidth, this.indexbarMargin + this.indexbarMarginTop, w - this.indexbarMargin, h - this.indexbarHeightMargin);
        }

        public void Show()
        {
            // A hidden bar starts fading in.
            if (this.state == STATE_HIDDEN)
                this.SetState(STATE_SHOWING);
            else if (this.state == STATE_HIDING)
                this.SetState(STATE_HIDING);
        }

        public void Hide()
        {
            // Only a fully shown bar starts fading out; hidden and fading states are left alone.
            if (this.state == STATE_SHOWN)
                this.SetState(STATE_HIDING);
        }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            // An adapter that is not a section indexer leaves sections as they were, so with no
            // earlier indexer nothing is drawn.
            if (adapter is ISectionIndexer)
            {
                this.sectionIndexer = (ISectionIndexer)adapter;

                Java.Lang.Object[] sectionObjects = this.sectionIndexer.GetSections();
                this.sections = new string[sectionObjects.Length];
                for (int i = 0; i < sectionObjects.Length; i++)
                    this.sections[i] = sectionObjects[i].ToString();
            }
        }

        public void SetState(int pState)
        {
            // Values outside the STATE_HIDDEN to STATE_HIDING range are ignored.
            if (pState < STATE_HIDDEN || pState > STATE_HIDING)
                return;

            this.state = pState;

            switch (this.state)
            {
                // Hidden and shown are resting states, so any queued step is cancelled.
                case STATE_HIDDEN:
                    this.handler.RemoveMessages(0);
                    break;

                case STATE_SHOWING:
                    // Fading in starts from transparent and queues its first step right away.
                    this.AlphaRate = 0;
                    this.Fade(0);
                    break;

                case STATE_SHOWN:
                    this.handler.RemoveMessages(0);
                    break;

                case STATE_HIDING:
                    // Fading out starts from opaque and waits one second before its first step.
                    this.AlphaRate = 1;
                    this.Fade(1000);
                    break;
            }
        }

        private bool Contains(float x, float y)
        {
            // There is no right bound: the bar sits on the right edge, so every x from its left
            // edge onward counts.
            return x >= this.indexbarRect.Left && y >= this.indexbarRect.Top && y <= this.indexbarRect.Top + this.indexbarRect.Height();
        }

        /// <summary>
        /// Points above or below the bar clamp to the first or last section; inside, the offset is
        /// divided by one slot height, e.g. with top 0, no margin, height 520 and 26 sections the
        /// slots are 20 px and y = 105 maps to section 5. With no sections it returns 0.
        /// </summary>
        private int GetSectionByPoint(float y)
        {
            if (this.sections == null || this.sections.Length == 0)
                return 0;

            if (y < (this.indexbarRect.Top + this.indexbarMargin))
                return 0;

            if (y >= (this.indexbarRect.Top + this.indexbarRect.Height()) - this.indexbarMargin)
                return this.sections.Length - 1;
            
            return (int)((y - this.indexbarRect.Top - this.indexbarMargin) / ((this.indexbarRect.Height() - 2 * this.indexbarMargin) / this.sections.Length));
        }

        public void Fade(long pDelay)
        {
            // Removing the pending message first keeps at most one step queued, so a new delay
            // replaces the old one.
            this.handler.RemoveMessages(0);
            this.handler.SendEmptyMessageAtTime(0, SystemClock.UptimeMillis() + pDelay);
        }

        // ------------------------------------------------------------------------
        #region Constants

        public const int STATE_HIDDEN = 0;
        public const int STATE_SHOWING = 1;
        public const int STATE_SHOWN = 2;
        public const int STATE_HIDING = 3;

        private const bool EASY_SCROLL = true;

        #endregion Constants


        // ------------------------------------------------------------------------
        #region Fields

        private bool isIndexing = false;
        private readonly float indexbarWidth;
        private readonly float indexbarMargin = 0;
        private readonly float indexbarHeightMargin = 0;
        private readonly float indexbarMarginTop;
        private readonly float previewPadding;
        private readonly float density;
        private readonly float scaledDensity;
        private int state = STATE_HIDDEN;
        private int listViewWidth;
        private int listViewHeight;

        private ISectionIndexer sectionIndexer = null;
        private ListView listView = null;
        private RectF indexbarRect = null;
        private Handler handler = null;
        private Color indexColor;
        private int currentSection = -1;
        private string[] sections = null;

        #endregion Fields
    } // UIIndexListViewIndexScroller
} // namespace

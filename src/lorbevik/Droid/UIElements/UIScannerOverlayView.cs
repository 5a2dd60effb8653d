/*
 * Overlay that darkens the whole view except a rounded rectangle at its centre and outlines that
 * rectangle in white, framing a camera scan. It draws in OnDrawForeground, then reports half the
 * centre's y coordinate through OnDrawForegroundFinished.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using System;

namespace lorbevik.Droid.UIElements
{
    public class UIScannerOverlayView : Android.Views.View
    {
        private Paint insidePaint;
        private Paint overlayPaint;
        private Paint borderPaint;
        private Path path = new Path();

        public Action<int> OnDrawForegroundFinished;

        public UIScannerOverlayView(Context pContext) : base(pContext)
        {
            this.Initialize();
        }

        public UIScannerOverlayView(Context pContext, IAttributeSet pAttrs) : base(pContext, pAttrs)
        {
            this.Initialize();
        }

        public UIScannerOverlayView(Context pContext, IAttributeSet pAttrs, int pStyle) : base(pContext, pAttrs, pStyle)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.insidePaint = new Paint();
            // Both of these fills are transparent, so they draw nothing visible.
            this.insidePaint.Color = Color.Transparent;
            this.insidePaint.StrokeWidth = 10;

            this.overlayPaint = new Paint();
            this.overlayPaint.Color = Color.Transparent;
            this.overlayPaint.StrokeWidth = 10;

            this.borderPaint = new Paint();
            this.borderPaint.SetStyle(Paint.Style.Stroke);
            this.borderPaint.Color = Color.White;
            this.borderPaint.StrokeWidth = 10;
        }

        public override void OnDrawForeground(Canvas canvas)
        {
            base.OnDrawForeground(canvas);

            this.path.Reset();

            var canvasWidth = canvas.Width;
            var canvasHeight = canvas.Height;
            var actualLeftPosition = canvasWidth / 2;
            var actualTopPosition = canvasHeight / 2;
            // The frame is 350 by 410 pixels around the centre, e.g. on a 1080 by 1920 canvas it
            // spans x 365 to 715 and y 755 to 1165; sizes are raw pixels, not dp.
            var rect = new RectF(actualLeftPosition - 175, actualTopPosition - 205, actualLeftPosition + 175, actualTopPosition + 205);
            path.AddRoundRect(rect, 15, 15, Path.Direction.Cw);   // size of scanning frame
            // An inverse even-odd fill makes the path cover everything outside the rounded
            // rectangle, so clipping to it keeps later drawing off the frame's inside.
            path.SetFillType(Path.FillType.InverseEvenOdd);

            canvas.DrawRoundRect(rect, 15, 15, this.insidePaint);
            canvas.DrawPath(path, this.overlayPaint);
            canvas.ClipPath(path);
            // Fills the clipped area, the region outside the frame, with a translucent black.
            canvas.DrawColor(Color.ParseColor("#A6000000"));
            canvas.DrawRoundRect(rect, 15, 15, this.borderPaint);

            // Passes half of the vertical centre, e.g. 480 on a 1920-pixel-high canvas.
            this.OnDrawForegroundFinished?.Invoke(actualTopPosition / 2);
        }
    }
}

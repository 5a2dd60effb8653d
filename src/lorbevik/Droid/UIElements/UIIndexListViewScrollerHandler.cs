/*
 * Handler that steps the index bar's fade for one scroller. Each call of Message moves AlphaRate
 * toward its target by a fifth of the remaining distance, moves the scroller to the next state
 * once close enough, invalidates the list and queues another step 10 ms later. It switches on the
 * state value passed to its constructor.
 */
using Android.OS;

namespace lorbevik.Droid.UIElements
{
    internal sealed class UIIndexListViewScrollerHandler : Handler
    {
        public UIIndexListViewScrollerHandler(int pState, UIIndexListViewIndexScroller pIndexScroller)
        {
            this.state = pState;
            this.indexScroller = pIndexScroller;
        }

        public void Message(Message pMessage)
        {
            switch (this.state)
            {
                case UIIndexListViewIndexScroller.STATE_HIDDEN:
                    // do nothing
                    break;

                case UIIndexListViewIndexScroller.STATE_SHOWING:
                    // Easing in goes 0, 0.2, 0.36, 0.488 and so on; the remaining gap is 0.8 to
                    // the power n, which first drops below 0.1 on the eleventh step, when the
                    // value snaps to 1.
                    this.indexScroller.AlphaRate += (1 - this.indexScroller.AlphaRate) * 0.2f;

                    if (this.indexScroller.AlphaRate > 0.9)
                    {
                        this.indexScroller.AlphaRate = 1;
                        this.indexScroller.SetState(UIIndexListViewIndexScroller.STATE_SHOWN);
                    }
                        
                    this.indexScroller.InvalidateList();
                    // This runs after SetState(STATE_SHOWN) has cleared the queue, so a further
                    // step is still posted.
                    this.indexScroller.Fade(10);
                    break;

                case UIIndexListViewIndexScroller.STATE_SHOWN:
                    this.indexScroller.SetState(UIIndexListViewIndexScroller.STATE_HIDING);
                    break;

                case UIIndexListViewIndexScroller.STATE_HIDING:
                    // Fading out multiplies by 0.8 each step, so it falls below 0.1 after eleven
                    // steps and snaps to 0.
                    this.indexScroller.AlphaRate -= this.indexScroller.AlphaRate * 0.2f;

                    if (this.indexScroller.AlphaRate < 0.1)
                    {
                        this.indexScroller.AlphaRate = 0;
                        this.indexScroller.SetState(UIIndexListViewIndexScroller.STATE_HIDDEN);
                    }
                        
                    this.indexScroller.InvalidateList();
                    this.indexScroller.Fade(10);
                    break;
            }
        }

        private UIIndexListViewIndexScroller indexScroller = null;
        private int state;
    } // UIIndexListViewScrollerHandler
} // namespace

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Type to encapsulate Android Native Anim structure: enter, exit, popEnter, popExit.
    /// </summary>
    internal struct Animation
    {
        /// <summary>
        /// This is in milliseconds.
        /// </summary>
        public const int GLOBAL_DURATION = 500;

        /// <summary>
        /// The default struct has every identifier set to 0, which means no animation.
        /// </summary>
        public static Animation NONE = new Animation();
        /// <summary>
        /// The arguments are raw resource identifiers in the order enter, exit, pop enter, pop
        /// exit, and they must match the compiled resource table.
        /// </summary>
        public static Animation PUSH_RL = new Animation(2130772005, 2130772006, 2130772007, 2130772008);
        public static Animation PUSH_BT = new Animation(2130772009, 0, 0, 2130772010);
        public static Animation CHAIN_RL = new Animation(2130772005, 0, 2130772007, 0);
        public static Animation CHAIN_BT = new Animation(2130772009, 2130772010, 2130772009, 2130772010);

        public int Enter { get; set; }

        public int Exit { get; set; }

        public int PopEnter { get; set; }

        public int PopExit { get; set; }

        /// <summary>
        /// Simple constructor.
        /// </summary>
        /// <param name="pEnter">Enter animation identifier</param>
        /// <param name="pExit">Exit animation identifier</param>
        /// <param name="pPopEnter">Pop enter animation identifier</param>
        /// <param name="pPopExit">Pop exit animation identifier</param>
        public Animation(int pEnter, int pExit, int pPopEnter, int pPopExit)
        {
            Enter = pEnter;
            Exit = pExit;
            PopEnter = pPopEnter;
            PopExit = pPopExit;
        }
    }
}

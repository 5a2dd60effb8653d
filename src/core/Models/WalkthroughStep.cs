namespace core.Models
{
    /// <summary>
    /// One walkthrough page; File is the animation asset name without its extension.
    /// </summary>
    class WalkthroughStep
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string File { get; set; }

        public WalkthroughStep(string pTitle, string pDescription, string pFile)
        {
            Title = pTitle;
            Description = pDescription;
            File = pFile;
        }
    }
}

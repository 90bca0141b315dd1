using y;

namespace g
{
    /// <summary>
    /// A screen's bar: @or sets its title (the window's caption), of sets display options
    /// under a mask. m is the window feature of a screen without a title.
    /// </summary>
    public class PageHandle
    {
        public static int m = 1;

        private readonly HostContext screen;
        public int Options;

        public PageHandle(HostContext screen)
        {
            this.screen = screen;
        }

        public void @or(TextValue title)
        {
            screen.Window.Text = (string)title;
        }

        public void of(int options, int mask)
        {
            Options = (Options & ~mask) | (options & mask);
        }
    }
}

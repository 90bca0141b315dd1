using App.Controls;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// A settings page: the settings screen (ItemBrowserForm) showing the program's settings
    /// page (the xml resource settings_main). mm finds the entry of a setting by its key.
    /// </summary>
    public class PageBase : ItemBrowserForm
    {
        public PageBase(Command command) : base(command)
        {
        }

        public override void Bind(Builder builder)
        {
            OnInitialize(builder);
        }

        /// <summary>
        /// Loads the settings page into the screen.
        /// </summary>
        public virtual void OnInitialize(Builder builder)
        {
            Refresh(CommandTarget.ResourceLookup.IdOf("xml/settings_main"), (Caption)"App", (Caption)"App");
        }

        /// <summary>
        /// The entry of a setting, by its key; null when the page has none.
        /// </summary>
        public object mm(string key)
        {
            return FindItem(key);
        }
    }
}

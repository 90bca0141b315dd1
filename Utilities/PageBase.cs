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
        /// Loads the settings page into the screen: the xml resource its extras name (as the
        /// options page sends it), else settings_main.
        /// </summary>
        public virtual void OnInitialize(Builder builder)
        {
            IReadable page = builder == null ? null : builder.t((TextValue)Downloader.DecodeString(13L, 6, 568809933)) as IReadable;
            int id = page != null && page.IntValue() != 0 ? page.IntValue() : CommandTarget.ResourceLookup.IdOf("xml/settings_main");
            Refresh(id, (Caption)"App", (Caption)"App");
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

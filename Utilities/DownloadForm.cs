/*
 * Handles a selection change by turning the sender into a slot, fetching the record at that slot
 * and reading the downloader stored in it. If the owner's flag check passes, the downloader's
 * cursor is toggled in the owner's mapping and the owner is finished; otherwise the sender goes to
 * the host.
 */
using System;

namespace Utilities {
    public partial class DownloadForm: SliderView {
        internal void OnSelectedIndexChanged(
            object ba,
            EventArgs bb)
        {
            var bc = (g.IUpdatable)ba;
            int bd;
            // A negative slot means there is no record to act on, so the handler stops.
            if ((bd = ControlHelpers2.ComputeSlot(bc, 880, 876)) < 0) {
                return;
            }
            DictionaryStore<TextValue, object> be = null;
            try {
                // A failed lookup is logged and ends the handler before any state changes.
                be = ActiveRecords.GetItem(bd);
            } catch (Exception bq) {
                RequestValidator.LogException(bq, 152, 255);
                return;
            }
            object bf;
            bf = (Downloader)be.Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 4, 847213543), 'ǒ', 'ƣ'));
            if (TextLoader.CheckFlag(Owner.Flag, '¸', '\u0094')) {
                // Toggles the cursor: it is removed if present, or added mapped to itself if
                // absent, so a second selection undoes the first.
                if (Owner.Mapping.ContainsKey(((Downloader)bf).Cursor)) {
                    Owner.Mapping.RemoveKey(((Downloader)bf).Cursor);
                } else {
                    Owner.Mapping.Set(((Downloader)bf).Cursor, ((Downloader)bf).Cursor);
                }
                BrowserHelpers.Finish(Owner, 582, 'ɞ');
            } else {
                try {
                    if (Host != null &&
                        ba is g.IUpdatable) {
                        Host.tm(bc);
                    }
                } catch (Exception) {
                }
            }
        }
    }
}

using System.Collections.Generic;
using y;

namespace g
{
    /// <summary>
    /// A screen's menu: gg adds an item (group, id, order, title), gn gives the item at a
    /// position, gt the count, gs empties it. Items keep their order (then their adding).
    /// </summary>
    public class Request
    {
        public readonly HostContext Screen;
        private readonly List<ItemRecord> items = new List<ItemRecord>();

        public Request(HostContext screen)
        {
            Screen = screen;
        }

        public ItemRecord gg(int group, int id, int order, ColumnKey title)
        {
            ItemRecord item = new ItemRecord(Screen, group, id, order, title);
            int index = items.Count;
            while (index > 0 && items[index - 1].Order > order)
            {
                index--;
            }
            items.Insert(index, item);
            return item;
        }

        public ItemRecord gn(int position)
        {
            return items[position];
        }

        public int gt()
        {
            return items.Count;
        }

        public void gs()
        {
            items.Clear();
        }
    }
}

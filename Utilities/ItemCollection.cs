using System.Collections.Generic;
using System.Threading;

namespace Utilities
{
    /// <summary>
    /// A stack of queued items that is also its own lock: f pushes, rr pops the newest, u and a
    /// read and remove by index, rn counts; under the lock ri waits until rc signals.
    /// </summary>
    internal class ItemCollection<T>
    {
        private readonly List<T> items = new List<T>();

        public int rn()
        {
            lock (items)
            {
                return items.Count;
            }
        }

        public void f(T item)
        {
            lock (items)
            {
                items.Add(item);
            }
        }

        public object u(int index)
        {
            lock (items)
            {
                return items[index];
            }
        }

        public void a(int index)
        {
            lock (items)
            {
                items.RemoveAt(index);
            }
        }

        /// <summary>
        /// Takes the newest item; null when there is none.
        /// </summary>
        public object rr()
        {
            lock (items)
            {
                if (items.Count == 0)
                {
                    return null;
                }
                T item = items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return item;
            }
        }

        /// <summary>
        /// Wakes the threads waiting in ri; the caller holds this collection's lock.
        /// </summary>
        public void rc()
        {
            Monitor.PulseAll(this);
        }

        /// <summary>
        /// Waits for rc; the caller holds this collection's lock.
        /// </summary>
        public void ri()
        {
            Monitor.Wait(this);
        }
    }
}

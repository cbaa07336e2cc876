using System.Collections;
using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// A list handed out as an enumeration whose length is known beforehand (Count), so that the
    /// progress of a walk through it can be shown.
    /// </summary>
    public class ProgressEnumerable<T> : IEnumerable<T>
    {
        private readonly IList<T> Items;

        public ProgressEnumerable(IList<T> items)
        {
            Items = items;
        }

        public int Count => Items.Count;

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

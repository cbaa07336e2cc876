/*
 * List of lists whose Add takes items directly: Add(1, 2, 3) appends the inner list [1, 2, 3].
 */
using System.Collections.Generic;

namespace Foundation
{
    public class ListOfList<T> : List<List<T>>
    {
        public void Add(params T[] items)
        {
            Add(new List<T>(items));
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// A grid's items with their selection and visible columns, as the grid control sees them;
    /// the grid hooks the callbacks to scroll and select.
    /// </summary>
    public interface IDataGridViewModel : IEnumerable
    {
        IList SelectedItems { get; }

        IReadOnlyCollection<string> VisibleColumns { get; set; }

        Action ConfigureColumnsEvent { get; set; }

        Action<object> MakeVisibleEvent { get; set; }

        Action<object> SelectedItemChanged { get; set; }

        Action<IEnumerable> SelectedItemsChanged { get; set; }
    }
}

using System.Drawing;

namespace Foundation
{
    /// <summary>
    /// A value offered in a list, with the text and image shown for it.
    /// </summary>
    public interface IChoice
    {
        object Value { get; }

        string Description { get; }

        Image Image { get; }
    }
}

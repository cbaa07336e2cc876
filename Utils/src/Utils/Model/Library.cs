using System.IO;
using System.Linq;
using Foundation.Canvas;
using Utils.Core;

namespace Utils.Model
{
  /// <summary>
  /// The named drawing components (legend symbols, handles, ...) that the program draws by name,
  /// loaded from a library document written by the serializer.
  /// </summary>
  public class Library
  {
    public GenericCollection<Component> Components = new GenericCollection<Component>();

    /// <summary>
    /// Reads a library document (gzip-compressed when compressed is set).
    /// </summary>
    public static Library Load(Stream stream, bool compressed)
    {
      return (Library)new Serializer.Serializer(typeof(Library)).Load(stream, compressed);
    }

    /// <summary>
    /// The component of that name, or null when the library has none.
    /// </summary>
    public Component GetComponent(string name)
    {
      return Components.FirstOrDefault(component => component.Name == name);
    }

    /// <summary>
    /// Draws the named component at (x, y); a name the library lacks draws nothing.
    /// </summary>
    public void DrawComponent(IGraphics2D G, string name, float x, float y)
    {
      GetComponent(name)?.Draw(G, x, y);
    }
  }
}

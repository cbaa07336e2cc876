using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Tortatia.Configurator
{
  /// <summary>
  /// A .configurator project file (JSON): the generics and the global script of their
  /// expressions (<see cref="GlobalFunctions"/>).
  /// </summary>
  public class WorkspaceFile
  {
    public List<GenericV2> Generics { get; set; } = new List<GenericV2>();
    public string GlobalScript { get; set; } = "";

    /// <summary>Reads the file; throws when it cannot be read or holds no workspace.</summary>
    public static WorkspaceFile Load(string path)
    {
      return JsonConvert.DeserializeObject<WorkspaceFile>(File.ReadAllText(path, Encoding.UTF8))
        ?? throw new InvalidDataException("Fichier Configurator vide : " + path);
    }
  }
}

/*
 * Storage contract for projects and templates held as byte arrays and keyed by user or dealer and
 * name. It offers index and info lookups, version selection, and project queries by dealer list,
 * single dealer, date range or quote status.
 */
using Tortatia.MoMoney;
using System.Collections;
using System.Collections.Generic;

namespace Tortatia.MoMoney
{
  public interface IMoProjectsDB
  {
    /// <summary>
    /// Takes a directory and a read-only flag.
    /// </summary>
    void Initialize(string directory, bool isReadonly);

    string GetCurrentPrefix(string user);

    byte[] OpenProject(string user, string project);

    /// <summary>
    /// Parameters arrive here as a Hashtable, whereas the client API sends a ProjectParameter
    /// array.
    /// </summary>
    void SaveProject(string user, string project, Hashtable parameters, byte[] data);

    void DeleteProject(string user, string project);

    void UpdateIndex();

    bool Exists(string user, string project);

    /// <summary>
    /// The int returned here is what GetProjectData accepts as its argument.
    /// </summary>
    int GetProjectIndex(string user, string project);

    byte[] GetProjectData(int index);

    ProjectInfo GetProjectInfo(int id);

    IList<ProjectDescription> GetProjects(IList<string> dealers);

    IList<ProjectDescription> GetProjects(IList<string> dealers, System.DateTime from, System.DateTime to);

    IList<ProjectDescription> GetProjects(string dealer);

    /// <summary>
    /// Returns ProjectInfo items for a date range rather than ProjectDescription lists.
    /// </summary>
    IEnumerable<ProjectInfo> GetProjectsBetween(System.DateTime from, System.DateTime to);

    IList<ProjectDescription> GetQuotes(IList<string> dealers, int[] statuses);

    void SelectProjectVersion(string user, string project, int version);

    IList<ProjectDescription> GetVersions(string dealer, string project);

    byte[] OpenTemplate(string user, string template);

    void SaveTemplate(string user, string template, byte[] data);

    void DeleteTemplate(string user, string template);

    IList<string> GetTemplates(string dealer);
  }
}

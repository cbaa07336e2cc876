namespace Foundation.Platform;

using System.Data;
using System.IO;

/// <summary>
/// A report layout filled with registered tables and parameters, then shown, printed or exported.
/// </summary>
public interface IReport
{
    void Load(Stream stream);

    void RegisterData(DataTable table, string name);

    void SetParameterValue(string name, object value);

    void SetupGlobalization();

    void Prepare();

    void SetBand(string bandName, string dataSourceName);

    void SetVisible(string objectName, bool visible);

    void Show(bool modal = false);

    void Print();

    void ExportPdf(Stream stream);
}

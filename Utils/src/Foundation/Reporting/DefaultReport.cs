/*
 * Base for reports: callers add tables and parameters, and Preview builds the report through
 * Factory. It then loads the subclass's stream, runs SetupData, applies globalization and the
 * parameters, and shows the report, with a new report object each time.
 */
namespace Foundation.Reporting;

using Foundation.Platform;
using System.Collections.Generic;
using System.Data;
using System.IO;

public abstract class DefaultReport
{
    protected Foundation.Platform.IReport Report;
    protected string ReportName;
    protected string ReportStream;
    /// <summary>
    /// Called once on every Preview to supply the report definition.
    /// </summary>
    protected abstract Stream GetReportStream();

    protected DataSet DataSet = new();
    protected Dictionary<string, object> Parameters = new();

    protected DefaultReport(string reportName)
    {
        this.ReportName = reportName;
    }

    public void Load(string name, DataTable table)
    {
        // Adds a copy, so renaming leaves the caller's table alone; a second table with the same
        // name makes Tables.Add throw DuplicateNameException.
        var x = table.Copy();
        x.TableName = name;
        this.DataSet.Tables.Add(x);
    }

    public void Preview()
    {
        this.Setup();
        this.Report.Show();
    }

    public void SetParameter(string parameter, object value)
    {
        this.Parameters[parameter] = value;
    }

    protected virtual void SetupData()
    {
    }

    private void Setup()
    {
        this.Report = Factory.CreateReport();
        this.Report.Load(this.GetReportStream());
        this.SetupData();
        this.Report.SetupGlobalization();

        foreach (string key in this.Parameters.Keys)
        {
            this.Report.SetParameterValue(key, this.Parameters[key]);
        }
    }
}

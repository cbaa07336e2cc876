/*
 * Keeps one shared MySQL connection and a DataSet, and moves data between them through a list of
 * DatabaseAdapter, one per table. Each load or save opens the connection, runs the adapters and
 * closes it. This happens under a lock on the connection object, so calls from several threads
 * take turns. Errors go to the Serilog log instead of being thrown. A subclass must call
 * InitializeConnection before any of this, and it can override GetDataSet and the two error hooks.
 * ExecuteSQL alone uses a separate short-lived connection.
 */
using Dapper;
using MySqlConnector;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utils.Core;

namespace Utils.Database
{
  public class DatabaseService
  {
    protected GenericCollection<DatabaseAdapter> Adapters = new GenericCollection<DatabaseAdapter>();
    protected string ConnectionString;
    protected DataSet dsData = new DataSet();
    protected IDbConnection Connection;

    public MySqlDataAdapter CreateDbAdapter(string TableName)
    {
      // The name is wrapped in backticks, with any backtick inside doubled: my`tab gives SELECT *
      // FROM `my``tab`. Null gives an empty name.
      return CreateDbAdapterSQL("SELECT * FROM `" + (TableName ?? "").Replace("`", "``") + "`");
    }
    public MySqlDataAdapter CreateDbAdapterSQL(string SQL)
    {
      return new MySqlDataAdapter(SQL, Connection as MySqlConnection);
    }

    private IDbCommand CreateDbCommand(string SQL)
    {
      return new MySqlCommand(SQL, Connection as MySqlConnection);
    }

    public void ExecuteSQL(string sql)
    {
      try
      {
        // Dapper opens this closed connection for the statement, and disposing it afterwards
        // releases it; the shared connection and its lock are not involved.
        using (IDbConnection connection = CreateConnection())
          connection.Execute(sql);
      }
      catch (Exception ex)
      {
        ShowError(ex);
      }
    }
    public virtual DataSet GetDataSet()
    {
      return dsData;
    }

    public void LoadData()
    {
      LoadData(GetDataSet());
    }

    public void LoadData(DataSet ds)
    {
      // Locking a null Connection throws before the try, so InitializeConnection must have run.
      lock (Connection)
      {
        try
        {
          // Open logs its own failure and returns, so the adapters still run and report their own
          // errors.
          Open();
          foreach (var adapter in Adapters)
            adapter.LoadData(ds);
          Close();
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
      }
    }

    public void LoadData(DatabaseAdapter adapter, DataSet ds)
    {
      lock (Connection)
      {
        try
        {
          Open();
          adapter.LoadData(ds);
          Close();
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
      }
    }

    public void ReloadTable(string name, DataSet ds)
    {
      lock (Connection)
      {
        try
        {
          Open();
          // Only adapters whose table name matches exactly are reloaded; an unknown name loads
          // nothing.
          foreach (var adapter in Adapters)
            if (adapter.GetTableName() == name)
              adapter.LoadData(ds);
          Close();
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
      }
    }

    public void ReloadTable(string name)
    {
      ReloadTable(name, GetDataSet());
    }

    public void SaveData()
    {
      SaveData(GetDataSet());
    }
    
    public void SaveData(DataSet ds)
    {
      lock (Connection)
      {
        try
        {
          Open();
          foreach (var adapter in Adapters)
            adapter.SaveData(ds);
          Close();
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
      }
    }
    public void SaveData(DatabaseAdapter adapter, DataSet ds)
    {
      lock (Connection)
      {
        try
        {
          Open();
          // Must come before SetTransaction, which does nothing until the commands have been
          // prepared.
          adapter.PrepareCommands();
          using (MySqlTransaction transaction = (MySqlTransaction)Connection.BeginTransaction())
          {
            adapter.SetTransaction(transaction);
            adapter.SaveData(ds);
            // The adapter reports a failed update itself and leaves that row changed; the
            // transaction is then not committed, and disposing it rolls back the rows saved before.
            if (ds.Tables[adapter.GetTableName()]?.GetChanges() == null)
              transaction.Commit();
          }
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
        finally
        {
          // Clearing the transaction keeps later saves from using the disposed one, and the
          // connection is closed whether or not the save failed.
          adapter.SetTransaction(null);
          Close();
        }
      }
    }
    public DataRowCollection SelectSQL(string tableName, string sql)
    {
      DataSet ds = new DataSet();
      // This adapter is not added to Adapters, so it serves this one query only.
      DatabaseAdapter adapter = new DatabaseAdapter(this, tableName, sql);
      LoadData(adapter, ds);
      return ds.Tables[tableName].Rows;
    }

    /// <summary>
    /// The base hooks do nothing, so an adapter's load or save error goes unreported unless a
    /// subclass overrides them.
    /// </summary>
    public virtual void ShowLoadDataError(DatabaseAdapter adapter, Exception ex)
    {
    }
    public virtual void ShowSaveDataError(DatabaseAdapter adapter, Exception ex)
    {
    }
    protected void Close()
    {
      Connection.Close();
    }
    protected IDbConnection CreateConnection()
    {
      return new MySqlConnection(ConnectionString);
    }
    protected void InitializeConnection(string connectionString)
    {
      ConnectionString = connectionString;
      Connection = new MySqlConnection(ConnectionString);
    }
    protected void Open()
    {
      try
      {
        Connection.Open();
      }
      catch (Exception ex)
      {
        ShowError(ex);
      }
    }

    protected void ShowError(Exception ex)
    {
      Log.Error(ex, "DatabaseService");
    }

    public string ToSql(DateTime date)
    {
      // ToLocalTime shifts Utc values, leaves Local ones and treats Unspecified ones as UTC, and
      // the format keeps whole seconds only.
      return $"'{date.ToLocalTime():yyyy-MM-dd HH:mm:ss}'";
    }

    public IEnumerable<T> SelectSql<T>(string sql)
    {
      // An empty result is what callers get when opening or querying fails.
      IEnumerable<T> result = new T[0];
      lock (Connection)
      {
        try
        {
          Open();
          // Dapper buffers the rows by default, so they are all read before Close runs.
          result = Connection.Query<T>(sql);
          Close();
        }
        catch (Exception ex)
        {
          ShowError(ex);
        }
      }
      return result;
    }

    protected DataRow[] SelectDataRows(DataTable table, string filter)
  {
    // The filter runs on a copy, so the returned rows belong to that copy and changing them leaves
    // the original table unchanged.
    return CopyLocked(table).Select(filter).ToArray();
  }

  protected static DataTable CopyLocked(DataTable table)
  {
    // Locking the table itself matches the lock DatabaseAdapter takes while filling or saving it,
    // so the copy never sees a half-done fill.
    lock (table)
    {
      return table.Copy();
    }
  }
}
}

/*
 * Wraps a MySqlDataAdapter for one named table of a DataSet, built either from the whole table or
 * from a given SELECT. A command builder derives the insert, update and delete commands, quoting
 * identifiers with backticks. LoadData clears the table and fills it, and SaveData pushes its
 * changes. Both run under a lock on the table object and pass exceptions to the owning
 * DatabaseService's error hooks instead of throwing. The service calls PrepareCommands before
 * SetTransaction, because SetTransaction does nothing until the commands have been copied onto the
 * adapter.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Data.Common;

namespace Utils.Database
{
  public class DatabaseAdapter
  {
    private readonly MySqlDataAdapter Adapter;
    private readonly MySqlCommandBuilder Builder;
    private readonly DatabaseService Database;
    private readonly string TableName;
    private readonly string SQL;

    /// <summary>
    /// The adapter takes the service's shared connection at construction, so the service must
    /// already have its connection set.
    /// </summary>
    public DatabaseAdapter(DatabaseService Database, string TableName)
    {
      this.Database = Database;
      this.TableName = TableName;
      Adapter = Database.CreateDbAdapter(TableName);
      Builder = CreateBuilder(Adapter);
    }
    public DatabaseAdapter(DatabaseService Database, string TableName, string SQL)
    {
      this.Database = Database;
      this.TableName = TableName;
      this.SQL = SQL;
      Adapter = Database.CreateDbAdapterSQL(SQL);
      Builder = CreateBuilder(Adapter);
    }
    public string GetSelectSQL()
    {
      return SQL;
    }
    public string GetTableName()
    {
      return TableName;
    }

    public void LoadData(DataSet ds)
    {
      try
      {
        // Clearing first makes Fill replace the rows rather than add to those already loaded.
        ClearTable(ds);
        SyncedOperation(ds, () => Adapter.Fill(ds, TableName));
      }
      catch (Exception ex)
      {
        Database.ShowLoadDataError(this, ex);
      }
    }

    private void SyncedOperation(DataSet ds, Action action)
    {
      // On the first fill the table is not in the DataSet yet, so the lock is taken on a fresh
      // object that no other caller can hold.
      lock (ds.Tables[TableName] ?? new DataTable())
        action();
    }

    public void SaveData(DataSet ds)
    {
      try
      {
        SyncedOperation(ds, () => Adapter.Update(ds, TableName));
      }
      catch (Exception ex)
      {
        Database.ShowSaveDataError(this, ex);
      }
    }

    internal void PrepareCommands()
    {
      // A set UpdateCommand marks the commands as already prepared, so repeated saves reuse the
      // same copies.
      if (Adapter.UpdateCommand != null)
        return;

      // Cloned commands belong to the adapter itself, giving SetTransaction objects whose
      // Transaction it can set and later clear.
      Adapter.InsertCommand = Clone(Builder.GetInsertCommand());
      Adapter.UpdateCommand = Clone(Builder.GetUpdateCommand());
      Adapter.DeleteCommand = Clone(Builder.GetDeleteCommand());
    }
    internal void SetTransaction(MySqlTransaction transaction)
    {
      // Returns before PrepareCommands has run, leaving the builder's own commands untouched.
      if (Adapter.UpdateCommand == null)
        return;

      Adapter.InsertCommand.Transaction = transaction;
      Adapter.UpdateCommand.Transaction = transaction;
      Adapter.DeleteCommand.Transaction = transaction;
    }

    private static MySqlCommandBuilder CreateBuilder(MySqlDataAdapter adapter)
    {
      // Backticks are MySQL's identifier quotes, so generated statements work with column names
      // that are reserved words or contain spaces.
      return new MySqlCommandBuilder(adapter)
      {
        QuotePrefix = "`",
        QuoteSuffix = "`"
      };
    }
    private static MySqlCommand Clone(MySqlCommand command)
    {
      return command.Clone();
    }
    private void ClearTable(DataSet ds)
    {
      if (ds.Tables[TableName] == null)
        return;
      SyncedOperation(ds, () => ds.Tables[TableName].Clear());
    }
  }
}

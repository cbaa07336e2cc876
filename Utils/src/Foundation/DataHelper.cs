/*
 * Flattens an object into a DataSet through reflection. CreateDataSet puts the object's non-list
 * public properties into a single-row table named "Data", then adds one table per IList property.
 * Each of those tables is named after its property, takes its columns from the list's element type
 * and gets one row per element. AddDataSetTable builds the columns from a type and AddRow fills a
 * row from an instance, matching columns by property name; list properties are left out at both
 * levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Foundation
{
    public class DataHelper
    {
        private static void AddColumn(DataTable table, PropertyInfo property)
        {
            // A Nullable<T> property becomes a column of T that allows DBNull, since DataColumn
            // does not take nullable types; int? gives an int column.
            var propertyType = property.PropertyType;
            var tableType = propertyType;

            if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                tableType = Nullable.GetUnderlyingType(propertyType);
                if (tableType == null)
                    return;
                var tableColumn = table.Columns.Add(property.Name, tableType);
                tableColumn.AllowDBNull = true;
                return;
            }

            table.Columns.Add(property.Name, tableType);
        }

        private static DataTable AddDataSetTable(DataSet dataSet, string name, Type type)
        {
            // Columns come from the declared type, while AddRow reads the runtime type of each
            // item.
            var properties = type.GetProperties()
                .Where(x => !IsList(x))
                .ToList();
            var table = dataSet.Tables.Add(name);
            foreach (var property in properties)
            {
                AddColumn(table, property);
            }
            return table;
        }

        /// <summary>
        /// Each non-list property is written to the column of the same name, so the table must
        /// already have a column for every one of them.
        /// </summary>
        private static void AddRow(DataTable table,object data)
        {
            var properties = data.GetType().GetProperties()
                .Where(x => !IsList(x))
                .ToList();

            var row = table.NewRow();
            foreach (var property in properties)
            {
                row.SetField(property.Name, property.GetValue(data, null));
            }
            table.Rows.Add(row);
        }

        public static DataSet CreateDataSet<T>(T data)
        {
            var set = new DataSet();
            var dataType = data.GetType();
            var properties = dataType.GetProperties();
            var propertyTables = properties
                .Where(IsList)
                .ToList();

            AddRow(AddDataSetTable(set, "Data", dataType), data);
            foreach (var tableProperty in propertyTables)
            {
                // The element type is taken as the first generic argument, so each list property
                // must be a generic type such as List<T>; arrays and non-generic lists have no
                // generic arguments, and this index then throws.
                var table = AddDataSetTable(set, tableProperty.Name, tableProperty.PropertyType.GetGenericArguments()[0]);
                var rows = tableProperty.GetValue(data) as IEnumerable;
                // A null list still leaves its empty table in the set.
                if (rows == null)
                    continue;
                foreach (var item in rows)
                {
                    AddRow(table, item);
                }
            }
            return set;
        }

        /// <summary>
        /// Any property whose type implements IList, arrays included, counts as a list.
        /// </summary>
        private static bool IsList(PropertyInfo propertyInfo)
        {
            return typeof (IList).IsAssignableFrom(propertyInfo.PropertyType);
        }
    }
}

/*
 * Reads access-engine tables into lists of string dictionaries and reads single columns of a
 * query's current row as typed values. GetTableData parses the requested column list into
 * ColumnData entries and runs a select through an ACEQuery. For each fetched row it maps every
 * engine column to a key taken from those entries, with values from IsNull and GetString. The
 * typed getters share one pattern: read the row data, then fall back to a default on null, parse
 * failure or exception, logging most of these cases. ConvertDateTime and ConvertDate map nullable
 * DateTime values onto the engine's date types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroVia.ClientACEInterfaceCS.Logging;

namespace PelroVia.ClientACEInterfaceCS.Extensions;

public static class ACEDatabaseExtensions
{
    /// <summary>
    /// Parses one entry of a column list, given as column or table.column, optionally followed by a
    /// space and an alias, with all parts upper-cased. For example, "c.ClientId ID" gives table C,
    /// column CLIENTID and alias ID, so both SearchName and ColumnTitle are ID. "c.name" gives
    /// SearchName NAME and ColumnTitle C.NAME.
    /// </summary>
    internal class ColumnData
    {
        public ColumnData(string columnDescription)
        {
            if (string.IsNullOrEmpty(columnDescription))
            {
                // A null or empty entry, such as the one a trailing comma in the list produces, is
                // rejected here.
                throw new NullReferenceException("Missing column description");
            }

            string[] description = columnDescription.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            // Only the second space-separated token is taken as the alias, and its text is removed
            // from the description before the table and column are split.
            if (description.Length > 1)
            {
                Alias = description[1].Trim();
                columnDescription = columnDescription.Replace(Alias, "").Trim();
                Alias = Alias.ToUpper();
            }

            string[] columnData = columnDescription.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

            if (columnData.Length > 1)
            {
                ColumnName = columnData[1].Trim().ToUpper();
                Table = columnData[0].Trim().ToUpper();
            }
            else
            {
                ColumnName = columnDescription.Trim().ToUpper();
            }
        }

        private string ColumnName { get; set; }

        public string Alias { get; private set; }

        public string Table { get; private set; }

        public string SearchName
        {
            get
            {
                if (!string.IsNullOrEmpty(Alias))
                {
                    return Alias;
                }

                return ColumnName;
            }
        }

        public string ColumnTitle
        {
            get
            {
                if (!string.IsNullOrEmpty(Alias))
                {
                    return Alias.ToUpper();
                }

                if (!string.IsNullOrEmpty(Table))
                {
                    return (Table + "." + ColumnName).ToUpper();
                }

                return ColumnName.ToUpper();
            }
        }

        /// <summary>
        /// Compares the engine's column name, upper-cased, with the alias when there is one and
        /// with the bare column name otherwise; the table part is not compared.
        /// </summary>
        public bool MatchesColumn(ACEColumnDescription description)
        {
            if (description == null)
            {
                return false;
            }

            if (description.columnName.ToUpper() == SearchName)
            {
                return true;
            }

            return false;
        }
    }

    private static List<ColumnData> GetColumns(string columns)
    {
        // Splits on commas only, so "*" becomes a single entry whose column name is *.
        return columns.Split(',').Select(x => new ColumnData(x)).ToList();
    }

    /// <summary>
    /// Returns one dictionary per fetched row, with "" for null or unreadable values. A select that
    /// does not return AE_OK yields an empty list rather than an error. The column list is parsed
    /// before the query runs, so a malformed list throws before any select.
    /// </summary>
    public static List<Dictionary<string, string>> GetTableData(this AccessEngine accessEngine, string tableName, string columns = "*", string whereStatement = "")
    {
        if (string.IsNullOrEmpty(tableName))
        {
            throw new NullReferenceException("No table name");
        }

        if (accessEngine == null)
        {
            throw new NullReferenceException("No AccessEngine object");
        }

        List<ColumnData> columnsInfo = GetColumns(columns);

        List<Dictionary<string, string>> dataList = new();
        // The using block disposes the query after the last row, and also when a row read throws.
        using (ACEQuery query = new(accessEngine))
        {
            API_RETURN_CODES_CS ret = query.Select(columns, tableName, whereStatement);

            if (ret == API_RETURN_CODES_CS.AE_OK)
            {
                while (query.FetchNextRow())
                {
                    Dictionary<string, string> rowData = new();
                    for (int colIdx = 0; colIdx < query.GetNumColumns(); colIdx++)
                    {
                        ACEColumnDescription description = new();
                        query.GetRowDescription(colIdx, description);

                        string columnName = description.columnName;
                        // With "*" the engine's own column name is the key; otherwise it is the
                        // ColumnTitle of the matching entry in the requested column list, or the
                        // engine's name where no entry matches.
                        if (columns != "*")
                        {
                            columnName = columnsInfo.FirstOrDefault(x => x.MatchesColumn(description))?.ColumnTitle ?? columnName;
                        }

                        if (!query.IsNull(description.columnName))
                        {
                            // Dictionary.Add throws if two columns of a row resolve to the same
                            // key, for example two equal aliases.
                            rowData.Add(columnName, query.GetString(description.columnName));
                        }
                        else
                        {
                            rowData.Add(columnName, "");
                        }
                    }
                    dataList.Add(rowData);
                }
            }
        }
        return dataList;
    }

    /// <summary>
    /// Treats a failed row read or an exception as null, logging the exception, so GetTableData
    /// stores "" for such a column.
    /// </summary>
    public static bool IsNull(this ACEQuery query, string columnName)
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                return columnValue.isNull;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }
        return true;
    }

    /// <summary>
    /// Returns null for a null value, with a warning, and also for a failed read or an exception,
    /// so the result alone does not tell these cases apart.
    /// </summary>
    public static string GetString(this ACEQuery query, string columnName)
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                if (columnValue.isNull)
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is null", columnName));
                    return null;
                }
                return columnValue.value;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Returns 0 for null, non-integer text, failed reads and exceptions; for example, "12.5" or a
    /// value above int.MaxValue fails int.TryParse and gives 0 with a warning.
    /// </summary>
    public static int GetInt(this ACEQuery query, string columnName)
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                if (columnValue.isNull)
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is null", columnName));
                    return 0;
                }

                if (!int.TryParse(columnValue.value, out int returnValue))
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is not an integer value", columnName));
                    returnValue = 0;
                }

                return returnValue;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }
        return 0;
    }

    /// <summary>
    /// Has the same fallbacks as GetInt but parses a long, so "3000000000" parses here yet gives 0
    /// through GetInt.
    /// </summary>
    public static long GetLong(this ACEQuery query, string columnName)
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                if (columnValue.isNull)
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is null", columnName));
                    return 0;
                }

                if (!long.TryParse(columnValue.value, out long returnValue))
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is not an long value", columnName));
                    returnValue = 0;
                }

                return returnValue;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }
        return 0;
    }

    /// <summary>
    /// Casts the value with as, so null comes back when the value is not a T, as well as for null
    /// values, failed reads and exceptions.
    /// </summary>
    public static T GetAnyObject<T>(this ACEQuery query, string columnName)
         where T : class
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                if (columnValue.isNull)
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is null", columnName));
                    return null;
                }

                return columnValue.value as T;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }
        return null;
    }

    /// <summary>
    /// Enum.TryParse here is case-sensitive and accepts member names or numeric text, including
    /// numbers with no matching member. Other text returns defaultValue without a warning, unlike a
    /// null value.
    /// </summary>
    public static T GetAnyEnum<T>(this ACEQuery query, string columnName, T defaultValue)
         where T : struct, Enum
    {
        try
        {
            ACEColumnValue columnValue = new();
            if (query.GetRowData(columnName, columnValue) == API_RETURN_CODES_CS.AE_OK)
            {
                if (columnValue.isNull)
                {
                    APIRunLog.Add("Warning", string.Format("Value for column {0} is null", columnName));
                    return defaultValue;
                }

                if (!Enum.TryParse(columnValue.value, out T returnValue))
                {
                    return defaultValue;
                }

                return returnValue;
            }
        }
        catch (Exception ex)
        {
            APIRunLog.Add("Exception", ex.Message);
        }
        return defaultValue;
    }

    /// <summary>
    /// Copies year through second into the engine type and drops milliseconds; null maps to null.
    /// </summary>
    public static ACEDateTimeT ConvertDateTime(this DateTime? conversionDate)
    {
        if (conversionDate == null)
        {
            return null;
        }

        DateTime date = conversionDate.Value;

        return new((uint)date.Year, (uint)date.Month, (uint)date.Day, (uint)date.Hour, (uint)date.Minute, (uint)date.Second);
    }

    /// <summary>
    /// The engine's date type takes day, month and year, the reverse of the order ConvertDateTime
    /// passes.
    /// </summary>
    public static ACEDateT ConvertDate(this DateTime? conversionDate)
    {
        if (conversionDate == null)
        {
            return null;
        }

        DateTime date = conversionDate.Value;
        return new((uint)date.Day, (uint)date.Month, (uint)date.Year);
    }
}

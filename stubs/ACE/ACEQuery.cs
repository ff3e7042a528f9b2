// Stand-in for the access engine's API: free queries on the engine's tables, run on the stand-in's
// SQLite database.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

public class ACEColumnDescription
{
    public string columnName;
}

public class ACEColumnValue
{
    public string value;
    public bool isNull;
}

public class ACEQuery : IDisposable
{
    private readonly AccessEngine m_engine;
    private SqliteCommand m_command;
    private SqliteDataReader m_reader;
    private bool m_hasRow;

    public ACEQuery(AccessEngine engine)
    {
        m_engine = engine;
    }

    /// <summary>
    /// Runs "SELECT columns FROM table [WHERE where]" as given; an SQL error gives an error code.
    /// </summary>
    public API_RETURN_CODES_CS Select(string columns, string table, string where)
    {
        Dispose();
        m_command = m_engine.Command("SELECT " + columns + " FROM " + table + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where));
        try
        {
            m_reader = m_command.ExecuteReader();
            return API_RETURN_CODES_CS.API_SUCCESS;
        }
        catch (SqliteException)
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR;
        }
    }

    public bool FetchNextRow()
    {
        m_hasRow = m_reader != null && m_reader.Read();
        return m_hasRow;
    }

    public int GetNumColumns() => m_reader == null ? 0 : m_reader.FieldCount;

    public API_RETURN_CODES_CS GetRowDescription(int index, ACEColumnDescription description)
    {
        if (index < 0 || index >= GetNumColumns())
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
        }

        description.columnName = m_reader.GetName(index);
        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    /// <summary>
    /// Finds the column by name without regard to case.
    /// </summary>
    public API_RETURN_CODES_CS GetRowData(string name, ACEColumnValue value)
    {
        for (int i = 0; i < GetNumColumns(); i++)
        {
            if (string.Equals(m_reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
            {
                return GetRowData(i, value);
            }
        }

        return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
    }

    public API_RETURN_CODES_CS GetRowData(int index, ACEColumnValue value)
    {
        if (!m_hasRow || index < 0 || index >= GetNumColumns())
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
        }

        value.isNull = m_reader.IsDBNull(index);
        value.value = value.isNull ? null : Convert.ToString(m_reader.GetValue(index), CultureInfo.InvariantCulture);
        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    public void Dispose()
    {
        m_reader?.Dispose();
        m_command?.Dispose();
        m_reader = null;
        m_command = null;
        m_hasRow = false;
    }
}

// Stand-in for the access engine's API: the engine's connection, its return codes and value types.
// It keeps the site's data in a local SQLite file instead of the engine's server.
using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

public enum API_RETURN_CODES_CS
{
    API_SUCCESS = 0,
    AE_OK = API_SUCCESS,
    API_RC_OK = API_SUCCESS,
    API_ERROR_BASE_INVALIDDATA,
    API_ERROR_BASE_OS,
    API_ERROR_BASE_RESERVED,
    API_ERROR_BASE_DB_ERROR,
    API_ERROR_PERSONS_INVALIDDATA,
    API_ERROR_PERSONS_CARD_NUMBER,
    API_ERROR_PERSON_UNKNOWN_AUTHOR,
    API_ERROR_UNKNOWN_PERSON,
    API_ERROR_CARD_PERSID_INVALID,
    API_ERROR_VISITOR_UNKNOWN,
    API_ERROR_VISITOR_PERSID
}

public enum ACESexT
{
    MALE = 0,
    FEMALE = 1
}

public class ACEDateT
{
    public int m_iDay;
    public int m_iMonth;
    public int m_iYear;

    public ACEDateT() { }

    public ACEDateT(uint day, uint month, uint year)
    {
        m_iDay = (int)day;
        m_iMonth = (int)month;
        m_iYear = (int)year;
    }

    public bool IsSet() => m_iYear > 0 && m_iMonth > 0 && m_iDay > 0;

    public void Clear() => m_iDay = m_iMonth = m_iYear = 0;

    internal static string ToText(ACEDateT date) =>
        date != null && date.IsSet() ? string.Format("{0:0000}-{1:00}-{2:00}", date.m_iYear, date.m_iMonth, date.m_iDay) : null;

    internal static ACEDateT FromText(string text) =>
        DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)
            ? new ACEDateT((uint)date.Day, (uint)date.Month, (uint)date.Year) : new ACEDateT();
}

public class ACEDateTimeT
{
    private readonly DateTime m_value;

    public ACEDateTimeT(uint year, uint month, uint day, uint hour, uint minute, uint second)
    {
        m_value = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, (int)second);
    }

    public override string ToString() => AccessEngine.ToText(m_value);
}

public class AccessEngine
{
    private SqliteConnection m_connection;

    internal string CurrentClientId { get; private set; }

    /// <summary>
    /// Opens the database named by ACE_STANDIN_DB (else ace-standin.db in the working folder) and
    /// creates its missing tables. Any user name but an empty one is let in.
    /// </summary>
    public API_RETURN_CODES_CS Login(string user, string password)
    {
        if (string.IsNullOrEmpty(user))
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
        }

        string file = Environment.GetEnvironmentVariable("ACE_STANDIN_DB");
        try
        {
            m_connection = new SqliteConnection("Data Source=" + (string.IsNullOrEmpty(file) ? "ace-standin.db" : file) + ";Version=3");
            m_connection.Open();
            using (StreamReader schema = new StreamReader(typeof(AccessEngine).Assembly.GetManifestResourceStream("schema.sql")))
            {
                Execute(schema.ReadToEnd());
            }
        }
        catch (SqliteException)
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR;
        }

        CurrentClientId = GetCommonClientId();
        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    public string GetErrorString(API_RETURN_CODES_CS code)
    {
        switch (code)
        {
            case API_RETURN_CODES_CS.API_SUCCESS: return "No error.";
            case API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA: return "Invalid or unknown data.";
            case API_RETURN_CODES_CS.API_ERROR_BASE_OS: return "Operating system error.";
            case API_RETURN_CODES_CS.API_ERROR_BASE_RESERVED: return "Unexpected error.";
            case API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR: return "Database error.";
            case API_RETURN_CODES_CS.API_ERROR_PERSONS_INVALIDDATA: return "Invalid person data.";
            case API_RETURN_CODES_CS.API_ERROR_PERSONS_CARD_NUMBER: return "The card number is missing or belongs to another person.";
            case API_RETURN_CODES_CS.API_ERROR_PERSON_UNKNOWN_AUTHOR: return "Unknown authorization.";
            case API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON: return "Unknown person.";
            case API_RETURN_CODES_CS.API_ERROR_CARD_PERSID_INVALID: return "Invalid person id.";
            case API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN: return "Unknown visitor.";
            case API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID: return "The visitor has no valid person id.";
            default: return "Unknown error code " + (int)code + ".";
        }
    }

    public string GetCommonClientId() =>
        Scalar("SELECT ClientId FROM Clients WHERE Type = 0 AND DateDeleted IS NULL") as string;

    public bool SetCurClientId(string clientId)
    {
        if (Scalar("SELECT ClientId FROM Clients WHERE ClientId = @p0 AND DateDeleted IS NULL", clientId) == null)
        {
            return false;
        }

        CurrentClientId = clientId;
        return true;
    }

    internal SqliteCommand Command(string sql, params object[] values)
    {
        SqliteCommand command = new SqliteCommand(sql, m_connection);
        for (int i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        }

        return command;
    }

    internal int Execute(string sql, params object[] values)
    {
        using (SqliteCommand command = Command(sql, values))
        {
            return command.ExecuteNonQuery();
        }
    }

    internal object Scalar(string sql, params object[] values)
    {
        using (SqliteCommand command = Command(sql, values))
        {
            object result = command.ExecuteScalar();
            return result is DBNull ? null : result;
        }
    }

    internal static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();

    internal static string ToText(DateTime? value) =>
        value?.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

    internal static DateTime? FromText(object value) =>
        DateTime.TryParse(value as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : (DateTime?)null;
}

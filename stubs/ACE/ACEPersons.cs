// Stand-in for the access engine's API: the site's cards, persons and visitors, kept in the
// stand-in's SQLite database.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class ACECards : IDisposable
{
    private readonly AccessEngine m_engine;

    public ACECards(AccessEngine engine)
    {
        m_engine = engine;
    }

    public string CARDNO { get; set; }

    public string CODEDATA { get; set; }

    public API_RETURN_CODES_CS Get(string cardId)
    {
        using (SqliteDataReader reader = m_engine.Command("SELECT CardNo, CodeData FROM Cards WHERE CardId = @p0 AND DateDeleted IS NULL", cardId).ExecuteReader())
        {
            if (!reader.Read())
            {
                return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
            }

            CARDNO = reader[0] as string;
            CODEDATA = reader[1] as string;
            return API_RETURN_CODES_CS.API_SUCCESS;
        }
    }

    public void Dispose() { }
}

public class ACEPersons : IDisposable
{
    protected readonly AccessEngine m_engine;
    protected string m_persId;

    public ACEPersons(AccessEngine engine)
    {
        m_engine = engine;
    }

    public string FIRSTNAME { get; set; }

    public string LASTNAME { get; set; }

    public ACESexT SEX { get; set; }

    public ACEDateT DATEOFBIRTH { get; set; } = new ACEDateT();

    public string CLIENTID { get; protected set; }

    public string GetPersonId() => m_persId;

    public API_RETURN_CODES_CS Get(string persId)
    {
        using (SqliteDataReader reader = m_engine.Command("SELECT Firstname, Lastname, Sex, DateOfBirth, ClientId FROM Persons WHERE PersId = @p0 AND DateDeleted IS NULL", persId).ExecuteReader())
        {
            if (!reader.Read())
            {
                return API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON;
            }

            m_persId = persId;
            FIRSTNAME = reader[0] as string;
            LASTNAME = reader[1] as string;
            SEX = reader.IsDBNull(2) ? ACESexT.MALE : (ACESexT)Convert.ToInt32(reader[2]);
            DATEOFBIRTH = ACEDateT.FromText(reader[3] as string);
            CLIENTID = reader[4] as string;
            return API_RETURN_CODES_CS.API_SUCCESS;
        }
    }

    public API_RETURN_CODES_CS AddAuthorization(string authId, ACEDateT validFrom, ACEDateT validUntil)
    {
        if (string.IsNullOrEmpty(m_persId))
        {
            return API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON;
        }

        int added = m_engine.Execute("INSERT INTO AuthPerVisitor (PersId, AuthId, ValidFrom, ValidUntil) SELECT @p0, AuthId, @p2, @p3 FROM Authorizations WHERE AuthId = @p1",
            m_persId, authId, ACEDateT.ToText(validFrom), ACEDateT.ToText(validUntil));
        return added > 0 ? API_RETURN_CODES_CS.API_SUCCESS : API_RETURN_CODES_CS.API_ERROR_PERSON_UNKNOWN_AUTHOR;
    }

    public void Dispose() { }
}

public class ACEVisitors : ACEPersons
{
    private string m_visId;
    private List<Tuple<string, ACEDateT, ACEDateT>> m_stagedAuthorizations;

    public ACEVisitors(AccessEngine engine) : base(engine) { }

    public DateTime? AUTHFROM { get; set; }

    public DateTime? AUTHUNTIL { get; set; }

    public DateTime? DATELASTCARD { get; set; }

    public DateTime? ARRIVALDATE { get; set; }

    public DateTime? DEPARTEXPECTED { get; set; }

    public string GetVisitorId() => m_visId;

    public new API_RETURN_CODES_CS Get(string visId)
    {
        using (SqliteDataReader reader = m_engine.Command("SELECT PersId, AuthFrom, AuthUntil, DateLastCard, ArrivalDate, DepartExpected FROM Visitors WHERE VisId = @p0", visId).ExecuteReader())
        {
            if (!reader.Read() || base.Get(reader[0] as string) != API_RETURN_CODES_CS.API_SUCCESS)
            {
                return API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN;
            }

            m_visId = visId;
            AUTHFROM = AccessEngine.FromText(reader[1]);
            AUTHUNTIL = AccessEngine.FromText(reader[2]);
            DATELASTCARD = AccessEngine.FromText(reader[3]);
            ARRIVALDATE = AccessEngine.FromText(reader[4]);
            DEPARTEXPECTED = AccessEngine.FromText(reader[5]);
            return API_RETURN_CODES_CS.API_SUCCESS;
        }
    }

    /// <summary>
    /// Creates a person (Status 1) of the engine's current client and its visitor, then writes the
    /// fields.
    /// </summary>
    public API_RETURN_CODES_CS Add()
    {
        m_persId = AccessEngine.NewId();
        m_visId = AccessEngine.NewId();
        CLIENTID = m_engine.CurrentClientId;
        m_engine.Execute("INSERT INTO Persons (PersId, Status, ClientId) VALUES (@p0, 1, @p1)", m_persId, CLIENTID);
        m_engine.Execute("INSERT INTO Visitors (VisId, PersId) VALUES (@p0, @p1)", m_visId, m_persId);
        return Update();
    }

    /// <summary>
    /// Writes the fields, and the authorizations staged by SetAuthorizations in place of the
    /// visitor's former ones.
    /// </summary>
    public API_RETURN_CODES_CS Update()
    {
        if (string.IsNullOrEmpty(m_visId))
        {
            return API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN;
        }

        m_engine.Execute("UPDATE Persons SET Firstname = @p1, Lastname = @p2, Sex = @p3, DateOfBirth = @p4 WHERE PersId = @p0",
            m_persId, FIRSTNAME, LASTNAME, (int)SEX, ACEDateT.ToText(DATEOFBIRTH));
        m_engine.Execute("UPDATE Visitors SET AuthFrom = @p1, AuthUntil = @p2, DateLastCard = @p3, ArrivalDate = @p4, DepartExpected = @p5 WHERE VisId = @p0",
            m_visId, AccessEngine.ToText(AUTHFROM), AccessEngine.ToText(AUTHUNTIL), AccessEngine.ToText(DATELASTCARD), AccessEngine.ToText(ARRIVALDATE), AccessEngine.ToText(DEPARTEXPECTED));
        if (m_stagedAuthorizations == null)
        {
            return API_RETURN_CODES_CS.API_SUCCESS;
        }

        m_engine.Execute("DELETE FROM AuthPerVisitor WHERE PersId = @p0", m_persId);
        API_RETURN_CODES_CS result = API_RETURN_CODES_CS.API_SUCCESS;
        foreach (Tuple<string, ACEDateT, ACEDateT> authorization in m_stagedAuthorizations)
        {
            if (AddAuthorization(authorization.Item1, authorization.Item2, authorization.Item3) != API_RETURN_CODES_CS.API_SUCCESS)
            {
                result = API_RETURN_CODES_CS.API_ERROR_PERSON_UNKNOWN_AUTHOR;
            }
        }

        m_stagedAuthorizations = null;
        return result;
    }

    public API_RETURN_CODES_CS SetAuthorizations(string[] authIds, ACEDateT[] validFrom, ACEDateT[] validUntil)
    {
        if (authIds == null || validFrom == null || validUntil == null || authIds.Length != validFrom.Length || authIds.Length != validUntil.Length)
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
        }

        m_stagedAuthorizations = new List<Tuple<string, ACEDateT, ACEDateT>>();
        for (int i = 0; i < authIds.Length; i++)
        {
            m_stagedAuthorizations.Add(Tuple.Create(authIds[i], validFrom[i], validUntil[i]));
        }

        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    /// <summary>
    /// Gives the card with this number to the visitor: a free card or one that is already his; a
    /// new number makes a new card. A card of another person is refused.
    /// </summary>
    public API_RETURN_CODES_CS AddCard(string codeData, string usageTypeId, string cardNo)
    {
        if (string.IsNullOrEmpty(m_persId))
        {
            return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID;
        }

        object owner = m_engine.Scalar("SELECT IFNULL(PersId, '') FROM Cards WHERE CardNo = @p0 AND DateDeleted IS NULL", cardNo);
        if (owner == null)
        {
            m_engine.Execute("INSERT INTO Cards (CardId, PersId, CardNo, CodeData, Status) VALUES (@p0, @p1, @p2, @p3, 1)", AccessEngine.NewId(), m_persId, cardNo, codeData);
        }
        else if ((string)owner == "" || (string)owner == m_persId)
        {
            m_engine.Execute("UPDATE Cards SET PersId = @p0, Status = 1 WHERE CardNo = @p1 AND DateDeleted IS NULL", m_persId, cardNo);
        }
        else
        {
            return API_RETURN_CODES_CS.API_ERROR_PERSONS_CARD_NUMBER;
        }

        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    /// <summary>
    /// The visitor's cards become free visitor cards again.
    /// </summary>
    public API_RETURN_CODES_CS RemoveAllCards()
    {
        if (string.IsNullOrEmpty(m_persId))
        {
            return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID;
        }

        m_engine.Execute("UPDATE Cards SET PersId = NULL WHERE PersId = @p0", m_persId);
        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    public API_RETURN_CODES_CS Delete()
    {
        if (string.IsNullOrEmpty(m_visId))
        {
            return API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN;
        }

        m_engine.Execute("DELETE FROM AuthPerVisitor WHERE PersId = @p0", m_persId);
        m_engine.Execute("DELETE FROM Visitors WHERE VisId = @p0", m_visId);
        m_engine.Execute("DELETE FROM Persons WHERE PersId = @p0", m_persId);
        m_persId = m_visId = null;
        return API_RETURN_CODES_CS.API_SUCCESS;
    }
}

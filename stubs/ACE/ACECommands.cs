// Stand-in for the access engine's API: commands to the site's controllers. It drives nothing; it
// checks the target and records each command it accepts in the table Commands.
using System;

public class ACECommands : IDisposable
{
    private readonly AccessEngine m_engine;

    public ACECommands(AccessEngine engine)
    {
        m_engine = engine;
    }

    public API_RETURN_CODES_CS ActivateThreatLevel(string macId, int level) => Send(macId, "ActivateThreatLevel", level);

    public API_RETURN_CODES_CS DeactivateThreatLevel(string macId) => Send(macId, "DeactivateThreatLevel");

    public API_RETURN_CODES_CS RequestVerificationCardId(string readerId, string cardId) =>
        m_engine.Scalar("SELECT CardId FROM Cards WHERE CardId = @p0 AND DateDeleted IS NULL", cardId) == null
            ? API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA : Send(readerId, "RequestVerificationCardId", cardId);

    public API_RETURN_CODES_CS RequestVerificationPersId(string readerId, string persId) =>
        m_engine.Scalar("SELECT PersId FROM Persons WHERE PersId = @p0 AND DateDeleted IS NULL", persId) == null
            ? API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON : Send(readerId, "RequestVerificationPersId", persId);

    public API_RETURN_CODES_CS ReaderCmd(string readerId, int activation, int command) => Send(readerId, "ReaderCmd", activation, command);

    public API_RETURN_CODES_CS RequestStartAMC(string amcId, int mode) => Send(amcId, "RequestStartAMC", mode);

    public API_RETURN_CODES_CS RequestGrantDoorIn(string doorId, int count) => Send(doorId, "RequestGrantDoorIn", count);

    public API_RETURN_CODES_CS DoorCmd(string doorId, int first, int second) => Send(doorId, "DoorCmd", first, second);

    private API_RETURN_CODES_CS Send(string deviceId, string command, params object[] arguments)
    {
        if (m_engine.Scalar("SELECT Id FROM Devices WHERE Id = @p0 AND DateDeleted IS NULL", deviceId) == null)
        {
            return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
        }

        m_engine.Execute("INSERT INTO Commands (Device, Command, Arguments, Time) VALUES (@p0, @p1, @p2, @p3)",
            deviceId, command, string.Join(",", arguments), AccessEngine.ToText(DateTime.Now));
        return API_RETURN_CODES_CS.API_SUCCESS;
    }

    public void Dispose() { }
}

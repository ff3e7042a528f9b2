/*
 * Holds an authorization id with an optional validity window, and exposes that window as the
 * engine's date-time and date types, converted on each read; a missing bound converts to null.
 */
using System;

namespace PelroVia.ClientACEInterfaceCS.Entities;

public class Authorization
{
    public Authorization(string authorizationId, DateTime? validFrom = null, DateTime? validUntil = null)
    {
        // Both a null and an empty id are rejected with a NullReferenceException.
        if (string.IsNullOrEmpty(authorizationId))
        {
            throw new NullReferenceException("Invalid authorization id");
        }

        AuthorizationId = authorizationId;
        ValidFrom = validFrom;
        ValidUntil = validUntil;
    }

    public string AuthorizationId { get; set; }

    public DateTime? ValidFrom { get; set; }

    public DateTime? ValidUntil { get; set; }

    public ACEDateTimeT ACEValidFrom { get => Extensions.ACEDatabaseExtensions.ConvertDateTime(ValidFrom); }

    public ACEDateTimeT ACEValidUntil { get => Extensions.ACEDatabaseExtensions.ConvertDateTime(ValidUntil); }

    public ACEDateT ACEValidFromDate { get => Extensions.ACEDatabaseExtensions.ConvertDate(ValidFrom); }

    public ACEDateT ACEValidUntilDate { get => Extensions.ACEDatabaseExtensions.ConvertDate(ValidUntil); }
}

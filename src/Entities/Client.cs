/*
 * Plain data holder for a client's ids, name, description, color value and type, which starts as
 * Unknown.
 */
namespace PelroVia.ClientACEInterfaceCS.Entities;

internal class Client
{
    public string ClientId { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string ExternalId { get; set; }

    public ClientType Type { get; set; } = ClientType.Unknown;

    public long ColorValue { get; set; }
}

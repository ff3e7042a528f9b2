namespace PelroVia.ClientACEInterfaceCS.Entities
{
    /// <summary>
    /// Defines the different types of ClientACE instances.
    /// </summary>
    enum ClientType
    {
        /// <summary>
        /// Unknown sits outside the 0-based range, so a default-initialised field reads Common, not
        /// Unknown.
        /// </summary>
        Unknown = -1,
        Common = 0,
        Standard = 1,
        Default = 2
    }
}

/*
 * Declares an internal callback type that takes one log message string.
 */
namespace PelroVia.ClientACEInterfaceCS.Logging
{
    internal delegate void DisplayLogHandler(string message);
}

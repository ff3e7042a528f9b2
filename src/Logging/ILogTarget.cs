/*
 * Describes a target that shows log message strings and can clear them.
 */
namespace PelroVia.ClientACEInterfaceCS.Logging
{
    public interface ILogTarget
    {
        void DisplayLogMessage(string logMessage);

        void Clear();
    }
}

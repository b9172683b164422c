/*
 * Severity thresholds ordered from None, which passes nothing, to Debug, which passes all.
 */
namespace Tobii.Cx.HWConfigurationTool.Logging
{
	public enum LogLevel
	{
        None,
        Fatal,
        Error,
        Warn,
        Info,
        Debug
    }
}

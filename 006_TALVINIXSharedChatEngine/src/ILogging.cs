/*
 * Defines log severities, from DEBUG up to FATAL, and the logging callback.
 */
namespace TALVINIX.Shared.ChatEngine {
	//******************INTERFACE*************************
	public enum LogLevel {
		DEBUG							= 0,
		INFO,
		WARN,
		ERROR,
		FATAL
	};

	public interface ILogging {
		void							Logging(LogLevel inLevel, string inLogMessage);
	}
}

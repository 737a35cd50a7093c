using NLog;

namespace Connector.Modules.Nordavo.Core
{
    /// <summary>
    /// Логгер модуля.
    /// </summary>
    public static class NordavoLogger
    {
        /// <summary>
        /// Объект для логирования.
        /// </summary>
        private static Logger instance;

        /// <summary>
        /// Получить объект для логирования.
        /// </summary>
        public static Logger Logger => instance ?? (instance = LogManager.GetLogger("CourierLogger"));
    }
}

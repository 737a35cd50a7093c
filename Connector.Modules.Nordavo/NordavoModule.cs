using Connector.Modules.Nordavo.Core;
using Ninject;
using Ninject.Infrastructure;
using Ninject.Modules;

namespace Connector.Modules.Nordavo
{
    /// <summary>
    /// Загрузчик модуля.
    /// </summary>
    public class NordavoModule : INinjectModule, IHaveKernel
    {
        #region Fields and Properties
        /// <summary>
        /// Компания.
        /// </summary>
        public const string CompanyName = "АБВ";

        /// <summary>
        /// Получить главный контейнер зависимостей.
        /// </summary>
        public static IKernel Kernel { get; set; }

        /// <summary>
        /// Получить главный контейнер зависимостей.
        /// </summary>
        IKernel IHaveKernel.Kernel => Kernel;

        /// <summary>
        /// Получить имя модуля.
        /// </summary>
        public string Name => "Модуль загрузки документов для АБВ";
        #endregion

        #region IModule
        /// <summary>
        /// Вызывается при загрузке модуля.
        /// </summary>
        /// <param name="kernel">Контейнер зависимостей.</param>
        public void OnLoad(IKernel kernel)
        {
            // Stored statically; the explicit IHaveKernel.Kernel returns this same value, so the
            // last module instance loaded sets it for all.
            Kernel = kernel;
            // Rebind replaces any earlier binding of INordavoModule, so loading twice still
            // leaves one binding, to NordavoUpload.
            kernel.Rebind<INordavoModule>().To<NordavoUpload>();
        }

        /// <summary>
        /// Вызывается при выгрузке модуля.
        /// </summary>
        /// <param name="kernel">Контейнер зависимостей.</param>
        public void OnUnload(IKernel kernel)
        {
            // Called by kernel.Unload(Name), so it only removes the binding made in OnLoad.
            kernel.Unbind<INordavoModule>();
        }

        /// <summary>
        /// Вызывается для проверки загрузки всех модулей.
        /// Можно использовать для обращения к контейнеру зависимостей, так как на момент загрузки
        /// модуля контейнер может быть еще полностью не готов.
        /// </summary>
        public void OnVerifyRequiredModules()
        {
        }
        #endregion
    }
}

/*
 * Holds a Ninject kernel built from a module and lets callers rebuild it, from either the
 * constructor's module or another one. Each rebuild disposes the previous kernel first, releasing
 * its singleton instances. Disposing the controller disposes both the kernel and the stored
 * module.
 */
using System;
using Ninject;
using Ninject.Modules;

namespace Plugin.SailPlay.App.DependencyInjection.Controllers
{
    public class NinjectController : IDisposable
    {
        /// <summary>
        /// Текущий модуль загрузки
        /// </summary>
        private readonly NinjectModule Module;
        /// <summary>
        /// Текущий контейнер загрузки
        /// </summary>
        public IKernel Kernel { get; private set; }
        /// <summary>
        /// Конструктор
        /// </summary>
        public NinjectController(NinjectModule modul)
        {
            Module = modul;
            // Module must be assigned before this call, because ResetModule builds the kernel from
            // that field.
            ResetModule();
        }
        /// <summary>
        /// Сбросить загрузку
        /// </summary>
        public void ResetModule()
        {
            Kernel?.Dispose();
            Kernel = new StandardKernel(Module);
        }
        /// <summary>
        /// Сбросить загрузку под новый модуль
        /// </summary>
        /// <param name="ninjectModule">Ninject Modul</param>
        public void SetModule(NinjectModule ninjectModule)
        {
            Kernel?.Dispose();
            // The new module is not stored, so a later ResetModule goes back to the constructor's
            // module.
            Kernel = new StandardKernel(ninjectModule);
        }
        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // On the finalizer path nothing is disposed.
            if (!disposing) return;
            Kernel?.Dispose();
            Module?.Dispose();
        }

        ~NinjectController()
        {
            Dispose(false);
        }
        #endregion
    }
}

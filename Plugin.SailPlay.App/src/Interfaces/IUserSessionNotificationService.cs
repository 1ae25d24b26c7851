using Resto.Front.Api.Data.Security;
using System;

namespace Plugin.SailPlay.App.Interfaces
{
    /// <summary>
    /// Dispose is declared here directly instead of through IDisposable, so a using block will not
    /// accept this interface.
    /// </summary>
    public interface IUserSessionNotificationService
    {
        /// <summary>
        /// Обрабатывать событие с закрытием смены
        /// </summary>
        IObservable<IUser> UserSessionClosing { get; }
        /// <summary>
        /// Обрабатывать событие при открытии смены
        /// </summary>
        IObservable<IUser> UserSessionOpening { get; }
        void Dispose();
    }
}

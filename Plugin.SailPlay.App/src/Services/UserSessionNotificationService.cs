/*
 * Forwards the host's session openings and closings into two subjects, subscribed once in the
 * constructor. It exposes them through AsObservable so that subscribers cannot push events. The
 * subjects do not replay, so a late subscriber sees only later events. Dispose drops the host
 * subscriptions before completing the subjects, so no host event can follow the completion each
 * subscriber receives.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Plugin.SailPlay.App.Interfaces;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;

namespace Plugin.SailPlay.App.Services
{
    /// <summary>
    /// Одна подписка на открытие и закрытие смены в iiko, общая для всех подписчиков
    /// </summary>
    public class UserSessionNotificationService : IUserSessionNotificationService, IDisposable
    {
        private readonly Subject<IUser> userSessionOpening = new Subject<IUser>();
        private readonly Subject<IUser> userSessionClosing = new Subject<IUser>();
        private readonly IDisposable subscriptions;

        public UserSessionNotificationService(INotificationService notificationService)
        {
            subscriptions = new CompositeDisposable(
                notificationService.UserSessionOpening.Subscribe(userSessionOpening.OnNext),
                notificationService.UserSessionClosing.Subscribe(userSessionClosing.OnNext));
        }

        public IObservable<IUser> UserSessionClosing => userSessionClosing.AsObservable();
        public IObservable<IUser> UserSessionOpening => userSessionOpening.AsObservable();

        public void Dispose()
        {
            subscriptions.Dispose();
            userSessionOpening.OnCompleted();
            userSessionClosing.OnCompleted();
        }
    }
}

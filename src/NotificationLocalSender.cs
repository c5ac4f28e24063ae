/*
 * Saves notifications in-process rather than sending them elsewhere. Each SaveAsync overload fills
 * in a missing application id on the request from the caller's id, has the model factory turn the
 * request and acting user into entities, then stores them through the notification service and
 * returns its result. The class holds no state beyond its two injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.Framework.Business;
using GALREVAN.NotificationService.Business;
using GALREVAN.NotificationService.Business.ModelFactories;
using GALREVAN.NotificationService.Entities;
using GALREVAN.NotificationService.Models;
using GALREVAN.NotificationService.Sender;

namespace GALREVAN.NotificationService.LocalSender
{
    public class NotificationLocalSender : INotificationSender
    {
        private readonly INotificationService _notificationService;
        private readonly INotificationModelFactory _notificationModelFactory;

        public NotificationLocalSender(INotificationService notificationService, INotificationModelFactory notificationModelFactory)
        {
            _notificationService = notificationService;
            _notificationModelFactory = notificationModelFactory;
        }
        public virtual async Task<NotificationEntity> SaveAsync(Guid applicationId, NotificationRequestModel notification, RequestUser actor)
        {
            // Only an empty id is replaced, and this changes the caller's request object. A
            // request that already names an application keeps that id, yet the service call below
            // still receives the applicationId argument.
            if (notification.ApplicationId == Guid.Empty)
            {
                notification.ApplicationId = applicationId;
            }

            var notificationEntity = _notificationModelFactory.ConvertToNotificationEntity(notification, actor);
            return await _notificationService.SaveAsync(applicationId, notificationEntity);
        }

        public virtual async Task<IEnumerable<NotificationEntity>> SaveAsync(Guid applicationId, NotificationsRequestModel notifications, RequestUser actor)
        {
            // Same defaulting as the single overload, applied to the batch request itself.
            if (notifications.ApplicationId == Guid.Empty)
            {
                notifications.ApplicationId = applicationId;
            }
            var notificationEntities = _notificationModelFactory.ConvertToNotificationEntities(notifications,actor);
            return await _notificationService.SaveAsync(applicationId, notificationEntities);
        }
    }
}

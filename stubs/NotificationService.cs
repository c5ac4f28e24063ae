// Stand-in for the notification service, the host program this sender plugs into: the types the
// local sender uses, and components that hand back what is saved instead of storing it in
// Elasticsearch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.Framework.Business;
using GALREVAN.NotificationService.Business.ModelFactories;
using GALREVAN.NotificationService.Entities;
using GALREVAN.NotificationService.Models;

namespace GALREVAN.Framework.Business
{
    public class RequestUser
    {
    }
}

namespace GALREVAN.NotificationService.Entities
{
    public class NotificationEntity
    {
        public Guid ApplicationId { get; set; }
        public string Message { get; set; }
    }
}

namespace GALREVAN.NotificationService.Models
{
    public class NotificationRequestModel
    {
        public Guid ApplicationId { get; set; }
        public string Message { get; set; }
    }

    public class NotificationsRequestModel
    {
        public Guid ApplicationId { get; set; }
        public string[] Messages { get; set; }
    }
}

namespace GALREVAN.NotificationService.Sender
{
    public interface INotificationSender
    {
        Task<NotificationEntity> SaveAsync(Guid applicationId, NotificationRequestModel notification, RequestUser actor);
        Task<IEnumerable<NotificationEntity>> SaveAsync(Guid applicationId, NotificationsRequestModel notifications, RequestUser actor);
    }
}

namespace GALREVAN.NotificationService.Business.ModelFactories
{
    public interface INotificationModelFactory
    {
        NotificationEntity ConvertToNotificationEntity(NotificationRequestModel notification, RequestUser actor);
        IEnumerable<NotificationEntity> ConvertToNotificationEntities(NotificationsRequestModel notifications, RequestUser actor);
    }

    public class NotificationModelFactory : INotificationModelFactory
    {
        public NotificationEntity ConvertToNotificationEntity(NotificationRequestModel notification, RequestUser actor)
        {
            return new NotificationEntity { ApplicationId = notification.ApplicationId, Message = notification.Message };
        }

        public IEnumerable<NotificationEntity> ConvertToNotificationEntities(NotificationsRequestModel notifications, RequestUser actor)
        {
            return notifications.Messages.Select(message => new NotificationEntity { ApplicationId = notifications.ApplicationId, Message = message }).ToList();
        }
    }
}

namespace GALREVAN.NotificationService.Business
{
    public interface INotificationService
    {
        Task<NotificationEntity> SaveAsync(Guid applicationId, NotificationEntity notification);
        Task<IEnumerable<NotificationEntity>> SaveAsync(Guid applicationId, IEnumerable<NotificationEntity> notifications);
    }

    public class NotificationService : INotificationService
    {
        public Task<NotificationEntity> SaveAsync(Guid applicationId, NotificationEntity notification) => Task.FromResult(notification);
        public Task<IEnumerable<NotificationEntity>> SaveAsync(Guid applicationId, IEnumerable<NotificationEntity> notifications) => Task.FromResult(notifications);
    }

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterNotificationElasticSearchComponents(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddScoped<INotificationModelFactory, NotificationModelFactory>();
            services.AddScoped<INotificationService, NotificationService>();
            return services;
        }
    }
}

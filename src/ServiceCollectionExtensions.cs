/*
 * Registers the local sender with dependency injection, after first running
 * RegisterNotificationElasticSearchComponents with the same configuration.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.NotificationService.Business;
using GALREVAN.NotificationService.Sender;

namespace GALREVAN.NotificationService.LocalSender
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterNotificationLocalSenderComponents(this IServiceCollection services, IConfiguration configuration)
        {
            services.RegisterNotificationElasticSearchComponents(configuration);
            // Scoped lifetime: each DI scope resolves its own NotificationLocalSender for
            // INotificationSender.
            services.AddScoped<INotificationSender, NotificationLocalSender>();
            return services;
        }
    }
}

/*
 * Tests the local notification sender as resolved through dependency injection; each test builds a
 * fresh provider, saves through INotificationSender and checks which application id and messages
 * come back for single and batch requests.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.Framework.Business;
using GALREVAN.NotificationService.Models;
using GALREVAN.NotificationService.Sender;
using Xunit;

namespace GALREVAN.NotificationService.LocalSender.Tests
{
    public class NotificationLocalSenderTests
    {
        private static INotificationSender CreateSender()
        {
            var services = new ServiceCollection().RegisterNotificationLocalSenderComponents(new ConfigurationBuilder().Build());
            // The sender is resolved inside a scope; the stub registration adds its components as
            // scoped.
            return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<INotificationSender>();
        }

        [Fact]
        public async Task SaveOneFillsEmptyApplicationIdFromCaller()
        {
            var applicationId = Guid.NewGuid();
            // The request leaves ApplicationId at Guid.Empty, so the saved entity must take the id
            // passed as the first argument.
            var saved = await CreateSender().SaveAsync(applicationId, new NotificationRequestModel { Message = "hello" }, new RequestUser());
            Assert.Equal(applicationId, saved.ApplicationId);
            Assert.Equal("hello", saved.Message);
        }

        [Fact]
        public async Task SaveBatchKeepsSentApplicationId()
        {
            var sentId = Guid.NewGuid();
            var request = new NotificationsRequestModel { ApplicationId = sentId, Messages = new[] { "first", "second" } };
            // The caller id is a different random Guid, so a match with sentId shows the request's
            // own id wins; messages must keep their order.
            var saved = (await CreateSender().SaveAsync(Guid.NewGuid(), request, new RequestUser())).ToList();
            Assert.Equal(new[] { "first", "second" }, saved.Select(entity => entity.Message));
            Assert.All(saved, entity => Assert.Equal(sentId, entity.ApplicationId));
        }
    }
}

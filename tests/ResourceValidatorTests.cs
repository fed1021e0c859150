/*
 * Tests that ResourceValidator.ResourceExists finds a Brand resource without notifying anyone. For
 * a missing path it returns false, sends one MessageNotificationEventArgs through the shared
 * messenger and logs one message.
 */
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Config;
using UI.Core.Communication.Events.Notification;
using UI.Core.Resources;
using Xunit;

namespace UI.Core.Tests
{
    /// <summary>
    /// The check of the Brand assembly's ".g" resources.
    /// </summary>
    public class ResourceValidatorTests
    {
        [Fact]
        public void FindsBrandResourcesAndReportsMissingOnes()
        {
            var log = new MemoryAppender();
            // A MemoryAppender on the repository of ResourceValidator's assembly captures its
            // log4net output, so the single event can be checked.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(ResourceValidator).Assembly), log);
            var notifications = new List<MessageNotificationEventArgs>();
            EventMessenger.Messenger.Instance.Register<MessageNotificationEventArgs>(notifications.Add);

            Assert.True(ResourceValidator.ResourceExists("Images/Logo.PNG"));
            Assert.Empty(notifications);

            Assert.False(ResourceValidator.ResourceExists("images/none.png"));
            Assert.Equal("images/none.png", Assert.Single(notifications).Message);
            Assert.Equal("Unable to load resource from path: images/none.png", Assert.Single(log.GetEvents()).RenderedMessage);
        }
    }
}

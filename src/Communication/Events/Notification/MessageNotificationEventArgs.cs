/*
 * Carries a key, title and message for the notification area; Failure fills exactly these three in
 * one call.
 */
using System;

namespace UI.Core.Communication.Events.Notification
{
    /// <summary>
    /// A message for the program's notification area.
    /// </summary>
    public class MessageNotificationEventArgs : EventArgs
    {
        public string Key { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public static MessageNotificationEventArgs Failure(string key, string title, string message)
        {
            return new MessageNotificationEventArgs { Key = key, Title = title, Message = message };
        }
    }
}

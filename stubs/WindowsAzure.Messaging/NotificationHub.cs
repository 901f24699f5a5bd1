// Stand-in for the Azure Notification Hubs Android SDK (WindowsAzure.Messaging): a hub that
// records each registration (the device's token, the tags, the template) in memory and reports
// success. Nothing is sent: push delivery is an outside service.
using System;
using System.Collections.Generic;
using Android.Content;

namespace WindowsAzure.Messaging
{
    public class NotificationHub : Java.Lang.Object
    {
        private static readonly List<Registration> _registrations = new List<Registration>();

        private readonly string _notificationHubPath;

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            if (string.IsNullOrEmpty(notificationHubPath) || string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("A notification hub needs its path and a connection string.");
            }
            _notificationHubPath = notificationHubPath;
        }

        /// <summary>Every registration made in this process, oldest first.</summary>
        public static IReadOnlyList<Registration> Registrations
        {
            get
            {
                lock (_registrations)
                {
                    return _registrations.ToArray();
                }
            }
        }

        public NativeRegistration Register(string pnsHandle, params string[] tags)
        {
            return Record(new NativeRegistration(_notificationHubPath, pnsHandle, tags));
        }

        public TemplateRegistration RegisterTemplate(string pnsHandle, string templateName, string template, params string[] tags)
        {
            return Record(new TemplateRegistration(_notificationHubPath, pnsHandle, tags, templateName, template));
        }

        private static T Record<T>(T registration) where T : Registration
        {
            if (string.IsNullOrEmpty(registration.PNSHandle))
            {
                throw new ArgumentException("A registration needs the device's token.");
            }
            lock (_registrations)
            {
                _registrations.Add(registration);
            }
            return registration;
        }
    }

    public abstract class Registration : Java.Lang.Object
    {
        protected Registration(string notificationHubPath, string pnsHandle, string[] tags)
        {
            NotificationHubPath = notificationHubPath;
            PNSHandle = pnsHandle;
            Tags = tags ?? new string[0];
        }

        public string NotificationHubPath { get; }

        public string PNSHandle { get; }

        public IReadOnlyList<string> Tags { get; }
    }

    public class NativeRegistration : Registration
    {
        internal NativeRegistration(string notificationHubPath, string pnsHandle, string[] tags)
            : base(notificationHubPath, pnsHandle, tags)
        {
        }
    }

    public class TemplateRegistration : Registration
    {
        internal TemplateRegistration(string notificationHubPath, string pnsHandle, string[] tags, string templateName, string bodyTemplate)
            : base(notificationHubPath, pnsHandle, tags)
        {
            TemplateName = templateName;
            BodyTemplate = bodyTemplate;
        }

        public string TemplateName { get; }

        public string BodyTemplate { get; }
    }
}

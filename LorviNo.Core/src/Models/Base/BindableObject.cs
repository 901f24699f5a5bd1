/*
 * Base class for bindable models. It raises PropertyChanged through an IXamarinEssentials service
 * and gives subclasses an empty hook that Dispose calls. The service is resolved from the
 * MvvmCross IoC container in a field initializer, so it must be registered before any subclass is
 * constructed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross;
using MvvmCross.Localization;
using Newtonsoft.Json;
using LorviNo.Core.Properties;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Base
{
    public class BindableObject : INotifyPropertyChanged, IDisposable
    {
        private readonly IXamarinEssentials _xamarinServices = Mvx.IoCProvider.Resolve<IXamarinEssentials>();
        public event PropertyChangedEventHandler PropertyChanged;

        [JsonIgnore]
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(null, null);

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raising is handed to RunOnUiThread rather than invoked directly, and the null check
            // on handlers happens only when the queued action runs.
            _xamarinServices.RunOnUiThread(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }

        protected virtual void OnAllPropertiesChanged()
        {
            // An empty property name is the INotifyPropertyChanged convention for telling bindings
            // that every property changed.
            OnPropertyChanged(string.Empty);
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}

// Stand-in for MvvmCross's setup (IMvxSetup, MvxSetup and its RegisterSetupType, MvxAndroidSetup,
// MvxAndroidSetupSingleton, IMvxNameMapping): the setup builds the IoC provider the app gives
// (CreateIocProvider) and sets Mvx.IoCProvider to it, registers MvvmCross's services (view-model
// loader, navigation, messenger, file store, picture chooser, main-thread dispatchers, the top
// activity monitor, converter and target-binding registries, the view presenter), runs the app's
// Initialize and fills the converters and target bindings; IMvxAppStart is then resolved from the
// IoC provider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.PictureChooser;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Views
{
    /// <summary>
    /// Maps a view's name to its view model's name, e.g. "LoginActivity" to "LoginViewModel".
    /// </summary>
    public interface IMvxNameMapping
    {
        string Map(string inputName);
    }

    public class MvxViewToViewModelNameMapping : IMvxNameMapping
    {
        private static readonly string[] ViewSuffixes = { "Activity", "Fragment", "View" };

        public string ViewModelPostfix { get; set; } = "ViewModel";

        public virtual string Map(string inputName)
        {
            foreach (var suffix in ViewSuffixes)
            {
                if (inputName.EndsWith(suffix, StringComparison.Ordinal) && inputName.Length > suffix.Length)
                {
                    return inputName.Substring(0, inputName.Length - suffix.Length) + ViewModelPostfix;
                }
            }

            return inputName + ViewModelPostfix;
        }
    }
}

namespace MvvmCross.Core
{
    public interface IMvxSetup
    {
        /// <summary>
        /// Runs the whole setup once; later calls return at once.
        /// </summary>
        void Initialize();

        bool IsInitialized { get; }
    }

    public abstract class MvxSetup : IMvxSetup
    {
        private static readonly object Gate = new object();
        private static Type _setupType;
        private static IMvxSetup _instance;

        /// <summary>
        /// Names the app's setup type, made by Instance(); the assemblies are those of its views
        /// and view models (the setup's own assembly is used when none are given).
        /// </summary>
        public static void RegisterSetupType<TMvxSetup>(params Assembly[] assemblies) where TMvxSetup : MvxSetup, new()
        {
            lock (Gate)
            {
                _setupType = typeof(TMvxSetup);
                _instance = null;
            }
        }

        /// <summary>
        /// The registered setup, made on first use; without a registered type, the first concrete
        /// setup type found in the loaded assemblies.
        /// </summary>
        public static IMvxSetup Instance()
        {
            lock (Gate)
            {
                if (_instance != null)
                {
                    return _instance;
                }

                var type = _setupType ?? FindSetupType()
                           ?? throw new InvalidOperationException("No setup type is registered; call MvxSetup.RegisterSetupType<Setup>() first");
                _instance = (IMvxSetup)Activator.CreateInstance(type);
                return _instance;
            }
        }

        private static Type FindSetupType()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                            .Where(assembly => !assembly.IsDynamic && assembly != typeof(MvxSetup).Assembly)
                            .SelectMany(assembly =>
                            {
                                try
                                {
                                    return assembly.GetTypes();
                                }
                                catch (ReflectionTypeLoadException exception)
                                {
                                    return exception.Types.Where(type => type != null).ToArray();
                                }
                            })
                            .FirstOrDefault(type => typeof(MvxSetup).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null);
        }

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            lock (Gate)
            {
                if (IsInitialized)
                {
                    return;
                }

                InitializeSetup();
                IsInitialized = true;
            }
        }

        protected abstract void InitializeSetup();
    }
}

namespace MvvmCross.Platforms.Android.Core
{
    using MvvmCross.Core;

    public abstract class MvxAndroidSetup : MvxSetup
    {
        private Context _applicationContext;
        private Context _detachedContext;
        private MvxAndroidLifetimeMonitor _lifetimeMonitor;

        /// <summary>
        /// The application's context: the one handed in by MvxAndroidSetupSingleton, else the
        /// running application, else (a setup run without the host, e.g. in a test) an
        /// application object that was not started, whose folders are the host's.
        /// </summary>
        public Context ApplicationContext => _applicationContext ?? Application.Context ?? (_detachedContext ??= new Application());

        /// <summary>
        /// The assemblies whose activities and fragments are the views of view models.
        /// </summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly };

        /// <summary>
        /// The assemblies whose value converters are registered by their names.
        /// </summary>
        protected virtual IEnumerable<Assembly> ValueConverterAssemblies => new[] { GetType().Assembly };

        public virtual IEnumerable<Assembly> GetViewModelAssemblies()
        {
            var app = Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxApplication>(out var application) ? application : null;
            return app == null ? new[] { GetType().Assembly } : new[] { GetType().Assembly, app.GetType().Assembly }.Distinct();
        }

        public void PlatformInitialize(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        protected override void InitializeSetup()
        {
            var iocProvider = CreateIocProvider();
            Mvx.IoCProvider = iocProvider;
            iocProvider.RegisterSingleton<IMvxIoCProvider>(iocProvider);
            RegisterDefaultSetupDependencies(iocProvider);
            InitializeFirstChance();

            var presenter = CreateViewPresenter();
            iocProvider.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);

            var app = CreateApp();
            iocProvider.RegisterSingleton<IMvxApplication>(app);

            var converterRegistry = iocProvider.Resolve<IMvxValueConverterRegistry>();
            FillValueConverters(converterRegistry);
            FillTargetFactories(iocProvider.Resolve<IMvxTargetBindingFactoryRegistry>());

            app.Initialize();
            InitializeLastChance();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual IMvxIoCProvider CreateIocProvider()
        {
            throw new InvalidOperationException($"{GetType().Name} must give its IoC provider in CreateIocProvider");
        }

        protected virtual IMvxLogProvider CreateLogProvider()
        {
            return new MvxConsoleLogProvider();
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter(AndroidViewAssemblies);
        }

        protected virtual IMvxNameMapping CreateViewToViewModelNaming()
        {
            return new MvxViewToViewModelNameMapping();
        }

        /// <summary>
        /// The configuration handed to a plugin; the file plugin gets the app's files folder.
        /// </summary>
        protected virtual IMvxPluginConfiguration GetPluginConfiguration(Type plugin)
        {
            if (plugin == typeof(MvvmCross.Plugin.File.Platforms.Android.Plugin))
            {
                return new MvxFileConfiguration(ApplicationContext?.FilesDir?.Path);
            }

            return null;
        }

        /// <summary>
        /// Registers MvvmCross's own services in the IoC provider (Mvx.IoCProvider is set by then).
        /// </summary>
        protected virtual void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton<IMvxLogProvider>(CreateLogProvider());

            var dispatcher = new MvxAndroidMainThreadDispatcher();
            iocProvider.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            iocProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);

            _lifetimeMonitor = new MvxAndroidLifetimeMonitor();
            iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(_lifetimeMonitor);
            iocProvider.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(_lifetimeMonitor);
            (ApplicationContext as Application ?? AndroidHost.Application)?.RegisterActivityLifecycleCallbacks(_lifetimeMonitor);

            var viewModelLoader = new MvxViewModelLoader();
            iocProvider.RegisterSingleton<IMvxViewModelLoader>(viewModelLoader);
            iocProvider.RegisterSingleton(viewModelLoader);
            iocProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(viewModelLoader));
            iocProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());

            var filePlugin = new MvvmCross.Plugin.File.Platforms.Android.Plugin();
            filePlugin.Configure(GetPluginConfiguration(typeof(MvvmCross.Plugin.File.Platforms.Android.Plugin)));
            filePlugin.Load(iocProvider);

            iocProvider.RegisterSingleton<IMvxPictureChooserTask>(new MvxPictureChooserTask());

            var converterRegistry = new MvxValueConverterRegistry();
            iocProvider.RegisterSingleton<IMvxValueConverterRegistry>(converterRegistry);
            iocProvider.RegisterSingleton<IMvxValueConverterLookup>(converterRegistry);

            var targetRegistry = new MvxTargetBindingFactoryRegistry();
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targetRegistry);
            iocProvider.RegisterSingleton<IMvxTargetBindingFactory>(targetRegistry);
        }

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            registry.AddOrOverwrite("CommandParameter", new MvvmCross.Binding.Bindings.MvxCommandParameterValueConverter());
            foreach (var assembly in ValueConverterAssemblies.Where(assembly => assembly != null).Distinct())
            {
                registry.AddOrOverwriteFrom(assembly);
            }
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            MvxAndroidBindingBuilder.FillDefaultTargetFactories(registry);
        }
    }

    /// <summary>
    /// The one setup of the process: EnsureInitialized makes the registered setup (see
    /// MvxSetup.RegisterSetupType) and runs it once, e.g. from a splash screen.
    /// </summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object Gate = new object();
        private static MvxAndroidSetupSingleton _instance;
        private readonly Context _applicationContext;

        private MvxAndroidSetupSingleton(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public MvxAndroidSetup PlatformSetup<TMvxAndroidSetup>() where TMvxAndroidSetup : MvxAndroidSetup
        {
            return (TMvxAndroidSetup)MvxSetup.Instance();
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Gate)
            {
                return _instance ??= new MvxAndroidSetupSingleton(applicationContext);
            }
        }

        public void EnsureInitialized()
        {
            var setup = MvxSetup.Instance();
            if (setup is MvxAndroidSetup androidSetup && !setup.IsInitialized)
            {
                androidSetup.PlatformInitialize(_applicationContext);
            }

            setup.Initialize();
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// Runs actions on the host's main looper: at once when already there, else posted to it.
    /// </summary>
    public class MvxAndroidMainThreadDispatcher : MvxMainThreadDispatcher
    {
        public override bool IsOnMainThread => global::Android.OS.Looper.MainLooper.IsCurrentThread;

        public override bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
            {
                return base.RequestMainThreadAction(action, maskExceptions);
            }

            new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper).Post(() => base.RequestMainThreadAction(action, maskExceptions));
            return true;
        }
    }
}

namespace MvvmCross.Plugin.File.Platforms.Android
{
    /// <summary>
    /// The file plugin: registers one MvxFileStore, over the configured folder, as IMvxFileStore
    /// and IMvxFileStoreAsync.
    /// </summary>
    public class Plugin
    {
        private MvxFileConfiguration _configuration;

        public void Configure(IMvxPluginConfiguration configuration)
        {
            _configuration = configuration as MvxFileConfiguration;
        }

        public void Load(IMvxIoCProvider iocProvider)
        {
            var fileStore = new MvxFileStore(_configuration ?? new MvxFileConfiguration(global::Android.App.Application.Context?.FilesDir?.Path));
            iocProvider.RegisterSingleton<IMvxFileStore>(fileStore);
            iocProvider.RegisterSingleton<IMvxFileStoreAsync>(fileStore);
        }
    }
}

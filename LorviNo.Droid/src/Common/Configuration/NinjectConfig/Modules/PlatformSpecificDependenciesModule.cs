/*
 * Registers the Android implementations of the core service interfaces with an Autofac container
 * builder. Types marked SingleInstance are created once per container and shared by every
 * resolver; the rest follow Autofac's default and get a new instance on each resolve. The two
 * delegate registrations at the end choose a concrete class at resolve time from
 * InstanceConfig.Current.UsesValueMarkers. They take their constructor arguments from named
 * parameters p0, p1 and p2, which the resolving caller must supply.
 */
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Autofac;
using Autofac.Core;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Location.Platforms.Android;
using LorviNo.Core.Commands.Chat;
using LorviNo.Core.Configuration;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Interfaces;
using LorviNo.Core.PlatformSpecific;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.PlatformSpecific.Sensor;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Files;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.Services.Location;
using LorviNo.Core.Services.Mail;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Services.Push;
using LorviNo.Core.Services.Recording;
using LorviNo.Core.Services.Scanner;
using LorviNo.Core.Services.Timer;
using LorviNo.Core.Services.Wifi;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Dialogs;
using LorviNo.Droid.Services;
using LorviNo.Droid.Services.Authentication;
using LorviNo.Droid.Services.Files;
using LorviNo.Droid.Services.Mail;
using LorviNo.Droid.Services.Main;
using LorviNo.Droid.Services.Map.Clusters;
using LorviNo.Droid.Services.Photos;
using LorviNo.Droid.Services.Push;
using LorviNo.Droid.Services.Recording;
using LorviNo.Droid.Services.Scanner;
using LorviNo.Droid.Services.Sensor;
using LorviNo.Droid.Services.SignalR;
using LorviNo.Droid.Services.Wifi;
using LorviNo.Services.Map;

namespace LorviNo.Droid.Common.Configuration.NinjectConfig.Modules
{
    internal class PlatformSpecificDependenciesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<DroidEnhancedGps>().As<IEnhancedGps>().SingleInstance();

            // Registered without a lifetime, so each resolve of ITimer gets its own AndroidTimer.
            builder.RegisterType<AndroidTimer>().As<ITimer>();

            builder.RegisterType<DroidPhotoService>().As<IPhotoService>();

            builder.RegisterType<DroidZipHelper>().As<IZipHelper>();
            // One location watcher per container, so all its consumers share the same MvvmCross
            // watcher instance.
            builder.RegisterType<MvxAndroidLocationWatcher>().As<IMvxLocationWatcher>().SingleInstance();

            // The map handler and the panel animator are singletons, so every screen that resolves
            // them works on the same object.
            builder.RegisterType<MapHandler>().As<IGoogleMapHandler>().SingleInstance();
            builder.RegisterType<DroidBottomPanelAnimator>().As<IBottomPanelAnimator>().SingleInstance();

            // The sensor, utilities and photos services below are built anew for each dependency.
            builder.RegisterType<DroidSensorManagerService>().As<ISensorManagerService>();

            builder.RegisterType<DroidUtilitiesService>().As<IUtilitiesService>();

            builder.RegisterType<DroidPhotosService>().As<IPhotosService>();

            // Video and audio services are single instances; the other media services here are
            // created on each resolve.
            builder.RegisterType<DroidVideoService>().As<IVideoService>().SingleInstance();
            builder.RegisterType<DroidAudioService>().As<IAudioService>().SingleInstance();

            builder.RegisterType<DroidLastTakenPhotoProvider>().As<ILastTakenPhotoProvider>();

            builder.RegisterType<DroidEanScannerService>().As<IEanScannerService>();

            builder.RegisterType<DroidCoreAssetLoadService>().As<ICoreAssetLoadService>();

            builder.RegisterType<DroidResourceHelper>().As<IResourceHelper>();

            builder.RegisterType<DroidPlatformInfo>().As<IPlatformInfo>();

            builder.RegisterType<DroidPlatformInfo>().As<IPlatformInfo>();

            // The wifi service and the command layout finder are shared across the container.
            builder.RegisterType<DroidWifiService>().As<IWifiService>().SingleInstance();

            builder.RegisterType<CommandsLayoutsFinder>().As<ICommandsLayoutFinder>().SingleInstance();

            builder.RegisterType<PushRegistratorService>().As<IPushRegistratorService>();

            // Shown pushes and the handler that App Center's received pushes go to.
            builder.RegisterType<DroidPushNotificationsDisplayer>().As<IPushNotificationsDisplayer>().SingleInstance();
            builder.RegisterType<PushNotificationHandler>().As<IPushNotificationHandler>().SingleInstance();

            // Single instances, so the login screen hands the sign-in results to the same service
            // that waits for them.
            builder.RegisterType<DroidGoogleService>().As<IGoogleService>().SingleInstance();
            builder.RegisterType<DroidFacebookService>().As<IFacebookService>().SingleInstance();

            // One chat connection for the whole app.
            builder.RegisterType<DroidChatService>().As<IChatService>().SingleInstance();

            // Both mail services are transient, so each resolve builds a new one.
            builder.RegisterType<DroidMailService>().As<IMailService>();
            builder.RegisterType<ReportMailService>().As<IReportMailService>();

            // Callers pass p0, the converter from a SkiaSharp bitmap to a Google Maps
            // BitmapDescriptor, and p1, the marker size, as named parameters. IMapIcons comes from
            // the container. UsesValueMarkers is read on every resolve, so a changed setting
            // affects only managers created afterwards.
            builder.Register<IMapIconsManager<BitmapDescriptor>>((c, p) =>
                                                                 {
                                                                     var convert = p.Named<Func<SkiaSharp.SKBitmap, BitmapDescriptor>>("p0");
                                                                     var markerSize = p.Named<int>("p1");
                                                                     // Value-marker instances get MapValueIconsManager
                                                                     // and all others get MapIconsManager, with the same
                                                                     // three arguments.
                                                                     if (InstanceConfig.Current.UsesValueMarkers)
                                                                     {
                                                                         return new MapValueIconsManager<BitmapDescriptor>(convert, c.Resolve<IMapIcons>(), markerSize);
                                                                     }
                                                                     return new MapIconsManager<BitmapDescriptor>(convert, c.Resolve<IMapIcons>(), markerSize);
                                                                 }).As<IMapIconsManager<BitmapDescriptor>>();
            // Resolved with named parameters: p0 is the context, p1 the GoogleMap and p2 the
            // MapClusterManager. The registration is under CustomClusterRenderer, so consumers ask
            // for the base type and receive CustomClusterValueRenderer when value markers are on.
            builder.Register<CustomClusterRenderer>((c, p) =>
                                                    {
                                                        var context = p.Named<Context>("p0");
                                                        var map = p.Named<GoogleMap>("p1");
                                                        var mgr = p.Named<MapClusterManager>("p2");
                                                        if (InstanceConfig.Current.UsesValueMarkers)
                                                        {
                                                            return new CustomClusterValueRenderer(context, map, mgr);
                                                        }
                                                        return new CustomClusterRenderer(context, map, mgr);
                                                    }).As<CustomClusterRenderer>();
        }
    }
}

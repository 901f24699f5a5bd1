// Stand-in for the phone that runs the app: the launcher of the Android host stand-in. It creates
// the app's Application through its (IntPtr, JniHandleOwnership) constructor, runs OnCreate,
// starts the MainLauncher activity, and then plays the user: it describes the screen (activity,
// fragments, views with their id names, list items, map markers, dialogs, permission prompts,
// pages opened outside the app) and taps, types, picks list items and markers, answers dialogs
// and presses back. Console programs and tests drive it in-process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Acr.UserDialogs;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Snackbar;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>
        /// Plays the phone and its user for the app, in the same process. Start hooks the app's
        /// permission prompts and its browser, mail, dialer, maps and settings calls to intents. It
        /// then creates the app's Application and launches its MainLauncher activity. Tap (when the
        /// view is enabled), Type, Pick, Answer and Back each work on the main thread through
        /// AndroidHost and then call Settle. Settle waits until the text that Screen renders stops
        /// changing. Find searches the same roots Screen shows, with dialogs before the activity.
        /// </summary>
        private static readonly Dictionary<string, string[]> AndroidPermissions = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Location"] = new[] { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION" },
            ["LocationWhenInUse"] = new[] { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION" },
            ["Camera"] = new[] { "android.permission.CAMERA" },
            ["Storage"] = new[] { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" },
            ["Photos"] = new[] { "android.permission.READ_EXTERNAL_STORAGE" },
            ["Sms"] = new[] { "android.permission.RECEIVE_SMS", "android.permission.READ_SMS" },
            ["Microphone"] = new[] { "android.permission.RECORD_AUDIO" },
            ["Phone"] = new[] { "android.permission.CALL_PHONE", "android.permission.READ_PHONE_STATE" }
        };

        private readonly HashSet<string> _denied;
        private readonly List<string> _prompts = new List<string>();

        /// <param name="deniedPermissions">Permission names (Location, Camera, Storage, Sms, Microphone,
        /// Phone ...) whose prompts the user answers with no; all others are allowed.</param>
        public LauncherHost(IEnumerable<string> deniedPermissions = null)
        {
            _denied = new HashSet<string>(deniedPermissions ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The time an action may take to settle: the app's work on the main thread and its calls to the server.</summary>
        public TimeSpan SettleTime { get; set; } = TimeSpan.FromSeconds(10);

        public Activity Activity => AndroidHost.CurrentActivity;

        public void Start()
        {
            // Unlike a phone, no prompt appears for the user. The plugin's permission requests go
            // to AnswerPrompt, which answers at once from the denied names and records each answer
            // for Screen.
            CrossPermissions.Current = new PermissionsImplementation(System.IO.Path.Combine(AndroidHost.DataDirectory, "permissions")) { RequestPolicy = AnswerPrompt };
            // Xamarin.Essentials' Browser opens a page on Android by an ACTION_VIEW intent.
            Xamarin.Essentials.Browser.PageOpened += uri => AndroidHost.Application.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(uri)));
            // Its Email, PhoneDialer and AppInfo.ShowSettingsUI open the mail app, the dialer and the app's settings screen by intents.
            Xamarin.Essentials.Email.MessageComposed += message => AndroidHost.Application.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + string.Join(",", message.To)))
                .PutExtra(Android.Content.Intent.ExtraEmail, message.To.ToArray()).PutExtra(Android.Content.Intent.ExtraSubject, message.Subject).PutExtra(Android.Content.Intent.ExtraText, message.Body));
            Xamarin.Essentials.PhoneDialer.NumberDialed += number => AndroidHost.Application.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number)));
            // Plugin.ExternalMaps opens the maps app by an ACTION_VIEW intent with a geo: URI of the place.
            ((Plugin.ExternalMaps.ExternalMapsImplementation) Plugin.ExternalMaps.CrossExternalMaps.Current).NavigationRequested += place => AndroidHost.Application.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView,
                Android.Net.Uri.Parse(FormattableString.Invariant($"geo:{place.Latitude},{place.Longitude}?q={place.Latitude},{place.Longitude}({Uri.EscapeDataString(place.Name ?? string.Empty)})"))));
            Xamarin.Essentials.AppInfo.SettingsShown += () => AndroidHost.Application.StartActivity(new Android.Content.Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + AndroidHost.PackageName)));
            // The denied plugin names are also turned into Android permission names for the host,
            // so checks made through Android get the same answer. A name missing from
            // AndroidPermissions adds nothing here but still denies the plugin's prompt in
            // AnswerPrompt.
            AndroidHost.DeniedPermissions.Clear();
            foreach (var name in _denied.Where(AndroidPermissions.ContainsKey))
            {
                foreach (var permission in AndroidPermissions[name])
                {
                    AndroidHost.DeniedPermissions.Add(permission);
                }
            }

            var app = typeof(LorviNo.Droid.MainApplication).Assembly;
            var applicationType = app.GetTypes().Single(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract);
            var application = (Application) Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            AndroidHost.Start(application);
            AndroidHost.Launch(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Settle();
        }

        private PermissionStatus AnswerPrompt(Permission permission)
        {
            var denied = _denied.Contains(permission.ToString());
            lock (_prompts)
            {
                _prompts.Add($"{permission}: {(denied ? "denied" : "allowed")}");
            }
            return denied ? PermissionStatus.Denied : PermissionStatus.Granted;
        }

        /// <summary>Taps the view; a touch on a disabled view does nothing, and the launcher says so.</summary>
        public void Tap(string id)
        {
            var view = Find(id);
            var enabled = false;
            AndroidHost.RunOnMain(() =>
            {
                enabled = view.Enabled;
                if (enabled)
                {
                    view.PerformClick();
                }
            });
            if (!enabled)
            {
                throw new InvalidOperationException($"#{id} is disabled: the tap does nothing.");
            }
            Settle();
        }

        public void Type(string id, string text)
        {
            var view = Find(id) as TextView ?? throw new InvalidOperationException($"#{id} takes no text.");
            // The whole text is set in one change, not key by key as a keyboard on a phone would
            // enter it.
            AndroidHost.RunOnMain(() => view.Text = text);
            Settle();
        }

        /// <summary>Picks the item at a position of a list, a pager or a spinner, or the marker at a position of the map ("marker").</summary>
        public void Pick(string id, int position)
        {
            if (id == "marker")
            {
                var map = Map() ?? throw new InvalidOperationException("No map is shown.");
                var marker = map.Markers[position];
                AndroidHost.RunOnMain(() => map.PerformMarkerClick(marker));
                Settle();
                return;
            }

            var view = Find(id);
            if (view is ViewGroup shown && !(view is AdapterView) && !(view is ViewPager) && shown.GetChildAt(position) == null)
            {
                throw new InvalidOperationException($"#{id} has no item {position}.");
            }
            AndroidHost.RunOnMain(() =>
            {
                switch (view)
                {
                    case AdapterView list:
                        list.PerformItemClick(list.ItemViews()[position], position, list.GetItemIdAtPosition(position));
                        break;
                    case ViewPager pager:
                        // This jumps straight to the page with no scrolling animation, unlike a
                        // finger swipe on the pager.
                        pager.SetCurrentItem(position, false);
                        break;
                    case ViewGroup group:
                        group.GetChildAt(position).PerformClick();
                        break;
                }
            });
            Settle();
        }

        /// <summary>Answers the dialog shown last: a button's text presses that button; else "ok", "cancel", or the text typed into a prompt.</summary>
        public void Answer(string answer)
        {
            var alert = AndroidHost.ShownDialogs.OfType<AlertDialog>().LastOrDefault();
            if (alert != null && !UserDialogs.ShownDialogs.Any())
            {
                // An Android alert (a picker's dialog): "ok", "cancel" or a button's text presses that button.
                var button = alert.ButtonTexts.FirstOrDefault(b => string.Equals(b.Value, answer, StringComparison.OrdinalIgnoreCase));
                // An answer that matches no button's text, and is not "cancel", presses the
                // positive button, just as "ok" does.
                var which = button.Value != null ? button.Key
                    : string.Equals(answer, "cancel", StringComparison.OrdinalIgnoreCase) ? AlertDialog.ButtonNegative : AlertDialog.ButtonPositive;
                AndroidHost.RunOnMain(() => alert.Click(which));
                Settle();
                return;
            }

            var dialog = UserDialogs.ShownDialogs.LastOrDefault() ?? throw new InvalidOperationException("No dialog is shown.");
            var pressed = new[] { dialog.OkText, dialog.CancelText, dialog.DestructiveText }.Concat(dialog.Buttons)
                .FirstOrDefault(b => string.Equals(b, answer, StringComparison.OrdinalIgnoreCase));
            if (pressed != null ? pressed == dialog.CancelText : string.Equals(answer, "cancel", StringComparison.OrdinalIgnoreCase))
            {
                dialog.Cancel();
            }
            else if (pressed != null && pressed != dialog.OkText)
            {
                dialog.Choose(pressed);
            }
            else
            {
                dialog.Ok(pressed != null || string.Equals(answer, "ok", StringComparison.OrdinalIgnoreCase) ? null : answer);
            }
            Settle();
        }

        public void Back()
        {
            AndroidHost.PressBack();
            Settle();
        }

        /// <summary>Waits until the screen stays the same, or the settle time is up.</summary>
        public void Settle()
        {
            var end = DateTime.UtcNow + SettleTime;
            var last = string.Empty;
            var stableSince = DateTime.UtcNow;
            // The loop returns once Screen has given the same text for over 400 ms. A screen that
            // keeps changing, such as a running animation, makes it wait the whole SettleTime, and
            // it then returns without any error.
            while (DateTime.UtcNow < end)
            {
                AndroidHost.WaitForIdle(TimeSpan.FromSeconds(1));
                var now = Screen();
                if (now != last)
                {
                    last = now;
                    stableSince = DateTime.UtcNow;
                }
                else if (DateTime.UtcNow - stableSince > TimeSpan.FromMilliseconds(400))
                {
                    return;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until the condition holds on the screen (true) or the time is up (false).</summary>
        public bool WaitFor(Func<bool> condition, TimeSpan? timeout = null)
        {
            var end = DateTime.UtcNow + (timeout ?? SettleTime);
            while (DateTime.UtcNow < end)
            {
                AndroidHost.WaitForIdle(TimeSpan.FromMilliseconds(200));
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>The view with that id; "ID#N" is the N-th one (from 1; dialogs first, then the screen from the top).</summary>
        public View Find(string id)
        {
            var name = id.Split('#')[0];
            var skip = id.Contains('#') ? int.Parse(id.Split('#')[1]) - 1 : 0;
            View found = null;
            AndroidHost.RunOnMain(() => found = Roots().Select(root => Find(root, name, ref skip)).FirstOrDefault(v => v != null));
            return found ?? throw new InvalidOperationException($"No view #{id} is on the screen.");
        }

        public string Text(string id)
        {
            var view = Find(id);
            string text = null;
            AndroidHost.RunOnMain(() => text = (view as TextView)?.Text);
            return text;
        }

        public string Screen()
        {
            var screen = new StringBuilder();
            AndroidHost.RunOnMain(() =>
            {
                var activity = AndroidHost.CurrentActivity;
                screen.AppendLine($"activity: {activity?.GetType().Name ?? "none"}{ViewModelOf(activity)}");
                if (activity is FragmentActivity fragmentActivity)
                {
                    foreach (var fragment in fragmentActivity.SupportFragmentManager.Fragments.Where(f => f.IsAdded))
                    {
                        screen.AppendLine($"fragment: {fragment.GetType().Name}{ViewModelOf(fragment)}{(fragment.IsVisible ? string.Empty : " (hidden)")}");
                    }
                }
                if (activity != null)
                {
                    Describe(activity.Window.DecorView, screen, 1);
                }
                foreach (var dialog in AndroidHost.ShownDialogs)
                {
                    screen.AppendLine($"dialog: {dialog.GetType().Name}{(dialog is AlertDialog alert ? $" \"{alert.Title}\" {alert.Message} [{string.Join("] [", alert.ButtonTexts.Values)}]" : string.Empty)}");
                    Describe(dialog.Window.DecorView, screen, 1);
                }
                foreach (var marker in Map()?.Markers ?? new List<Marker>())
                {
                    screen.AppendLine($"marker: \"{marker.Title}\" at {marker.Position.Latitude:0.####},{marker.Position.Longitude:0.####}{(marker.Rotation != 0 ? $" rotation {marker.Rotation:0.#}" : string.Empty)}");
                }
            });
            foreach (var dialog in UserDialogs.ShownDialogs)
            {
                var buttons = new[] { dialog.OkText, dialog.CancelText, dialog.DestructiveText }.Concat(dialog.Buttons).Where(b => !string.IsNullOrEmpty(b));
                screen.AppendLine($"dialog ({dialog.Kind}): \"{dialog.Title}\" {dialog.Message} [{string.Join("] [", buttons)}]");
            }
            foreach (var toast in Toast.Shown)
            {
                screen.AppendLine($"toast: \"{toast}\"");
            }
            foreach (var snackbar in Snackbar.Shown)
            {
                screen.AppendLine($"snackbar: \"{snackbar.Text}\"");
            }
            lock (_prompts)
            {
                foreach (var prompt in _prompts)
                {
                    screen.AppendLine($"permission asked: {prompt}");
                }
            }
            lock (AndroidHost.ExternalIntents)
            {
                foreach (var intent in AndroidHost.ExternalIntents)
                {
                    screen.AppendLine($"opened outside the app: {intent.Action} {intent.Data}");
                }
            }
            return screen.ToString();
        }

        private IEnumerable<View> Roots()
        {
            foreach (var dialog in AndroidHost.ShownDialogs.Reverse())
            {
                yield return dialog.Window.DecorView;
            }
            if (AndroidHost.CurrentActivity != null)
            {
                yield return AndroidHost.CurrentActivity.Window.DecorView;
            }
        }

        private static View Find(View view, string id, ref int skip)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            // skip counts down over the matches in tree order and is shared across the roots. For
            // example, "name#2" starts with skip 1, passes the first match and returns the second.
            // Views that are not visible, and all their children, are never counted.
            if (AndroidHost.ResourceEntryName(view.Id) == id && skip-- == 0)
            {
                return view;
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var found = Find(group.GetChildAt(i), id, ref skip);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static void Describe(View view, StringBuilder screen, int depth)
        {
            if (view == null)
            {
                return;
            }
            var line = new StringBuilder(new string(' ', depth * 2)).Append(view.GetType().Name);
            var id = AndroidHost.ResourceEntryName(view.Id);
            if (id != null)
            {
                line.Append(" #").Append(id);
            }
            if (view.Visibility != ViewStates.Visible)
            {
                screen.AppendLine(line.Append(" (").Append(view.Visibility == ViewStates.Gone ? "gone" : "invisible").Append(')').ToString());
                return;
            }
            if (view is TextView text)
            {
                line.Append(" \"").Append(text.Text).Append('"');
                if (string.IsNullOrEmpty(text.Text) && !string.IsNullOrEmpty(text.Hint))
                {
                    line.Append(" hint \"").Append(text.Hint).Append('"');
                }
            }
            if (view is ICheckable checkable)
            {
                line.Append(checkable.Checked ? " [x]" : " [ ]");
            }
            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }
            if (view is ViewPager pager)
            {
                line.Append(" page ").Append(pager.CurrentItem);
            }
            if (view is AdapterView list)
            {
                line.Append($" {list.Count} items");
            }
            if (view is RecyclerView recycler)
            {
                line.Append($" {recycler.GetAdapter()?.ItemCount ?? 0} items");
            }
            if (view is Android.Webkit.WebView web)
            {
                line.Append(" page ").Append(web.Url);
            }
            screen.AppendLine(line.ToString());
            if (view is AdapterView adapterView)
            {
                foreach (var item in adapterView.ItemViews())
                {
                    Describe(item, screen, depth + 1);
                }
            }
            else if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Describe(group.GetChildAt(i), screen, depth + 1);
                }
            }
        }

        private static string ViewModelOf(object view)
        {
            var viewModel = view?.GetType().GetProperties().FirstOrDefault(p => p.Name == "ViewModel")?.GetValue(view);
            return viewModel == null ? string.Empty : $" ({viewModel.GetType().Name})";
        }

        private GoogleMap Map()
        {
            if (!(AndroidHost.CurrentActivity is FragmentActivity activity))
            {
                return null;
            }
            var fragment = activity.SupportFragmentManager.Fragments.OfType<SupportMapFragment>().FirstOrDefault(f => f.IsAdded);
            // GetMapAsync answers later, on the main looper; the fragment's view holds its map now.
            return (fragment?.View as MapView)?.Map;
        }
    }
}

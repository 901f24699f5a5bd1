/*
 * Gives the Xamarin linker code references to members that bindings reach only through reflection,
 * so they survive linking. Each method subscribes to an event or reads or writes a property of one
 * Android, AndroidX, Material or .NET type. The class-level Preserve attribute keeps the class's
 * own members in place. What the bodies do at run time does not matter; what matters is that the
 * members appear in compiled code.
 */
using System;
using System.Runtime.InteropServices;
using Android.App;
using Android.Text;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.AppBar;
using Google.Android.Material.TextField;
using MvvmCross.IoC;

namespace LorviNo.Droid.Common.Configuration
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // References both Button.Click and the Text getter and setter.
            button.Click += (s, e) => { button.Text = button.Text + ""; };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => { @switch.Checked = !@switch.Checked; };
        }

        public void Include(Android.Views.View view)
        {
            view.Click += (s, e) => { view.ContentDescription = view.ContentDescription + ""; };
        }

        public void Include(TextView text)
        {
            // TextView text binding relies on TextChanged and AfterTextChanged as well as Text and
            // Hint, so all four are referenced here.
            text.TextChanged += (sender, args) => { text.Text = text.Text + ""; };

            text.AfterTextChanged += (sender, args) => { };
            text.Hint = text.Hint + "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text + ""; };
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(Activity act)
        {
            act.Title = act.Title + "";
        }

        public void Include(System.Collections.Specialized.INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Concatenating every NotifyCollectionChangedEventArgs property into one string
                // touches each getter that collection bindings read.
                var x = "" + e.Action + e.NewItems + e.NewStartingIndex + e.OldItems + e.OldStartingIndex;
            };
        }

        public void Include(System.Windows.Input.ICommand command)
        {
            // Command binding listens to CanExecuteChanged and calls CanExecute and Execute, so
            // all three are referenced.
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Referencing the constructor keeps MvxPropertyInjector creatable by the IoC
            // container.
            injector = new MvxPropertyInjector();
        }

        public void Include(System.ComponentModel.INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var x = e.PropertyName;
            };
        }

        public string Include(System.ComponentModel.PropertyChangedEventArgs e)
        {
            var x = e.PropertyName;
            return x;
        }

        public object Include(EventHandler<object> e)
        {
            return e.Target;
        }


        /// <summary>
        /// Reads EventInfo.Attributes and constructs ComAwareEventInfo, keeping both for
        /// reflection-based event hookup.
        /// </summary>
        public System.Reflection.EventAttributes Include(System.Reflection.EventInfo info)
        {
            var x = info.Attributes;
            var s = new ComAwareEventInfo
            (
                null,
                null
            );
            // warnings removal ...
            var y = s.ToString();
            return x;
        }

        public int Include(AppBarLayout appBarLayout, CoordinatorLayout layout, LinearLayout ll, FrameLayout ff,
            RelativeLayout rr)
        {
            // Touches the Visibility setter on each layout class and the AppBarLayout scroll range
            // getter.
            ll.Visibility = Android.Views.ViewStates.Gone;
            layout.Visibility = Android.Views.ViewStates.Gone;
            ff.Visibility = Android.Views.ViewStates.Gone;
            rr.Visibility = Android.Views.ViewStates.Gone;
            return appBarLayout.TotalScrollRange;
        }

        /// <summary>
        /// Keeps the ImageView, TextInputLayout and TextInputEditText members used from layouts and
        /// bindings.
        /// </summary>
        public void Include(ImageView imgView, TextInputLayout textInput, TextInputEditText text)
        {
            imgView.CropToPadding = true;

            textInput.Click += ((sender, args) => { });
            text.TextChanged += ((sender, args) => { });
        }

        public void Include(ProgressBar progressBar)
        {
            progressBar.Click += ((sender, args) => { });
        }

        /// <summary>
        /// References Console output and each listed ForegroundColor value.
        /// </summary>
        public void Include(ConsoleColor color)
        {
            Console.Write("");
            Console.WriteLine("");
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }
    }
}

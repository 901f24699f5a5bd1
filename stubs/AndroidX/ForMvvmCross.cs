// Stand-in for AndroidX Fragment (Fragment.SavedState and Fragment.Instantiate), the members that
// MvvmCross's Android side and its pager adapters use: a fragment made from its class name and
// the state a pager may hand back for it.
using System;
using System.Linq;
using Android.Content;
using Android.OS;

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>
        /// Makes a fragment from its class name (the managed full name or the registered Java name).
        /// </summary>
        public static Fragment Instantiate(Context context, string fname) => Instantiate(context, fname, null);

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            var type = FindType(fname) ?? throw new InstantiationException("Unable to instantiate fragment " + fname + ": make sure class name exists");
            var fragment = (Fragment)Activator.CreateInstance(type);
            fragment.Arguments = args;
            return fragment;
        }

        private static Type FindType(string name)
        {
            var dotted = name?.Replace('/', '.');
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (System.Reflection.ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && !t.IsAbstract
                    && (string.Equals(t.FullName, dotted, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(Java.Lang.Class.FromType(t).Name, dotted, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The state a fragment manager saves for a fragment that is not shown.</summary>
        public class SavedState : Java.Lang.Object
        {
            public SavedState()
            {
            }

            public Bundle State { get; set; }
        }

        public class InstantiationException : Java.Lang.RuntimeException
        {
            public InstantiationException(string message)
                : base(message)
            {
            }
        }
    }
}

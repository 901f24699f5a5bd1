// Stand-in for Cheeseknife (Com.Lilarcor.Cheeseknife): Inject finds each [InjectView] field's
// view by its id in the given view (or the activity's content) and sets the field, and hooks
// each [InjectOnClick] method to the Click event of the view with its id.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;

namespace Com.Lilarcor.Cheeseknife
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class InjectView : Attribute
    {
        public InjectView(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InjectOnClick : Attribute
    {
        public InjectOnClick(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public static partial class Cheeseknife
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Inject(Activity parent) => Inject(parent, parent.Window.DecorView);

        public static void Inject(object parent, View view)
        {
            for (var type = parent.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    var inject = field.GetCustomAttribute<InjectView>();
                    if (inject != null)
                    {
                        field.SetValue(parent, Find(view, inject.Value, field.FieldType, field.Name));
                    }
                }
                foreach (var property in type.GetProperties(Members | BindingFlags.DeclaredOnly))
                {
                    var inject = property.GetCustomAttribute<InjectView>();
                    if (inject != null && property.CanWrite)
                    {
                        property.SetValue(parent, Find(view, inject.Value, property.PropertyType, property.Name));
                    }
                }
                foreach (var method in type.GetMethods(Members | BindingFlags.DeclaredOnly))
                {
                    var click = method.GetCustomAttribute<InjectOnClick>();
                    if (click == null)
                    {
                        continue;
                    }
                    var target = view.FindViewById(click.Value);
                    if (target == null)
                    {
                        continue;
                    }
                    var parameters = method.GetParameters();
                    target.Click += (sender, args) => method.Invoke(parent, parameters.Length switch
                    {
                        0 => new object[0],
                        1 => new[] { sender },
                        _ => new[] { sender, args },
                    });
                }
            }
        }

        private static object Find(View root, int id, Type type, string name)
        {
            var found = root.FindViewById(id);
            if (found != null && !type.IsInstanceOfType(found))
            {
                throw new InvalidCastException("Cheeseknife: the view of " + name + " is a " + found.GetType().Name + ", not a " + type.Name);
            }
            return found;
        }

        public static void Reset(object parent)
        {
            foreach (var field in parent.GetType().GetFields(Members).Where(f => f.GetCustomAttribute<InjectView>() != null))
            {
                field.SetValue(parent, null);
            }
        }
    }
}

// Stand-in for MvvmCross's Android binding (IMvxLayoutInflaterHolder, IMvxAndroidBindingContext,
// MvxAndroidBindingContext, MvxAndroidBindingContextHelpers and the BindingInflate extensions):
// BindingInflate inflates a layout with the host's layout inflater and binds every view of it
// that carries an MvxBind (or MvxLang) attribute to the context's data context.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    /// <summary>
    /// Pushes this context onto a per-thread stack while a layout inflates, so that Current()
    /// returns it, then walks the finished view tree and turns each view's MvxBind text into
    /// bindings on the data context; each MvxLang key becomes a one-time binding to TextSource
    /// through the Language converter, and when attaching to a parent, only children that were not
    /// there before inflation are walked.
    /// </summary>
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext, IMvxLayoutInflaterHolder
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        View BindingInflate(int resourceId, ViewGroup viewGroup);

        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);

        /// <summary>
        /// Binds the MvxBind attributes of a view tree that was inflated some other way.
        /// </summary>
        void BindViewTree(View view);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public const string BindAttributeName = "MvxBind";
        public const string LangAttributeName = "MvxLang";

        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _droidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public LayoutInflater LayoutInflater => LayoutInflaterHolder?.LayoutInflater ?? global::Android.Views.LayoutInflater.From(_droidContext);

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            using (MvxAndroidBindingContextHelpers.Push(this))
            {
                if (viewGroup != null && attachToRoot)
                {
                    var before = new HashSet<View>();
                    for (var i = 0; i < viewGroup.ChildCount; i++)
                    {
                        before.Add(viewGroup.GetChildAt(i));
                    }

                    var root = LayoutInflater.Inflate(resourceId, viewGroup, true);
                    for (var i = 0; i < viewGroup.ChildCount; i++)
                    {
                        var child = viewGroup.GetChildAt(i);
                        if (!before.Contains(child))
                        {
                            BindViewTree(child);
                        }
                    }

                    return root;
                }

                var view = LayoutInflater.Inflate(resourceId, viewGroup, false);
                BindViewTree(view);
                return view;
            }
        }

        public void BindViewTree(View view)
        {
            if (view == null)
            {
                return;
            }

            // This stub reads a view's attributes only after the whole tree is built, unlike
            // MvvmCross, whose inflater factory binds each view as it is created.
            var attributes = view.Attributes;
            var bindText = attributes?.GetAttributeValue(null, BindAttributeName);
            if (!string.IsNullOrWhiteSpace(bindText))
            {
                foreach (var description in MvxBindingDescriptionParser.Parse(bindText))
                {
                    RegisterBinding(view, new MvxFullBinding(view, description, DataContext));
                }
            }

            var langText = attributes?.GetAttributeValue(null, LangAttributeName);
            if (!string.IsNullOrWhiteSpace(langText))
            {
                foreach (var description in MvxBindingDescriptionParser.Parse(langText))
                {
                    var key = description.HasLiteral ? description.Literal?.ToString() : description.SourcePath;
                    description.HasLiteral = false;
                    description.SourcePath = "TextSource";
                    description.ConverterName = "Language";
                    description.ConverterParameter = key;
                    description.Mode = MvvmCross.Binding.MvxBindingMode.OneTime;
                    RegisterBinding(view, new MvxFullBinding(view, description, DataContext));
                }
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    BindViewTree(group.GetChildAt(i));
                }
            }
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic]
        private static Stack<IMvxAndroidBindingContext> _current;

        /// <summary>
        /// The binding context whose layout is being inflated on this thread, if any; views made by
        /// the inflater (e.g. an MvxRecyclerView) take it for their items.
        /// </summary>
        public static IMvxAndroidBindingContext Current()
        {
            return _current != null && _current.Count > 0 ? _current.Peek() : null;
        }

        internal static IDisposable Push(IMvxAndroidBindingContext context)
        {
            _current ??= new Stack<IMvxAndroidBindingContext>();
            _current.Push(context);
            return new Popper();
        }

        private sealed class Popper : IDisposable
        {
            private bool _done;

            public void Dispose()
            {
                if (!_done && _current != null && _current.Count > 0)
                {
                    _current.Pop();
                }

                _done = true;
            }
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return owner.BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            if (!(owner.BindingContext is IMvxAndroidBindingContext context))
            {
                throw new InvalidOperationException($"{owner.GetType().Name} has no Android binding context to inflate with");
            }

            return context.BindingInflate(resourceId, viewGroup, attachToRoot);
        }
    }
}

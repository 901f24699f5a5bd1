// Stand-in for Mono.Android's Android.Views.LayoutInflater: it builds a layout's views from the
// layout's XML file (the host's resource table gives the file of each layout id), creating each
// element's view type with its (Context, IAttributeSet) constructor, setting the common attributes
// (id, text, hint, visibility, enabled, checked) and giving each child its layout parameters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();
        private readonly Context _context;

        protected LayoutInflater(Context context)
        {
            _context = context;
        }

        public Context Context => _context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = AndroidHost.LayoutInflation?.Invoke(resource, _context, root) ?? InflateFile(resource);
            // A layout id with no layout throws InflateException here, where Android's resource
            // lookup throws Resources.NotFoundException.
            if (view == null)
            {
                throw new InflateException("Binary XML file: no layout resource #0x" + resource.ToString("x"));
            }
            if (root != null && attachToRoot)
            {
                if (view is MergeGroup merge)
                {
                    foreach (var child in merge.Children().ToList())
                    {
                        merge.RemoveView(child);
                        root.AddView(child);
                    }
                    return root;
                }
                root.AddView(view);
                return root;
            }
            // Android builds these parameters from the element's own layout_width and
            // layout_height through the root; here they are always match-parent width and
            // wrap-content height, and only when the view has none.
            if (root != null && view.LayoutParameters == null)
            {
                // As Android does, a view inflated for a parent without joining it takes layout
                // parameters that the parent gives.
                view.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            }
            // A merge layout inflated without a root, or not attached to it, comes back here as a
            // bare MergeGroup, where Android throws InflateException.
            return view;
        }

        private View InflateFile(int resource)
        {
            var path = AndroidHost.ResourceValue(resource) as string;
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            var root = XDocument.Load(path).Root;
            return Create(root);
        }

        private View Create(XElement element)
        {
            var name = element.Name.LocalName;
            if (name == "include")
            {
                var layout = Attr(element, "layout");
                var id = AndroidHost.ResourceId(layout?.Split('/').Last(), "layout");
                var included = InflateFile(id);
                var includeId = Attr(element, "id", AndroidNs);
                // Only the include's id overrides the included root here, while Android also
                // applies the include's layout attributes and visibility.
                if (included != null && includeId != null)
                {
                    included.Id = ParseId(includeId);
                }
                return included;
            }
            var attrs = new XmlAttributeSet(element);
            View view;
            if (name == "merge")
            {
                view = new MergeGroup(_context);
            }
            else if (name == "fragment" || name == "androidx.fragment.app.FragmentContainerView")
            {
                // No fragment is created: the element becomes an empty FrameLayout here, unlike
                // Android, which builds the fragment and its view into the container.
                view = CreateView("FrameLayout", attrs);
                view.Attributes = attrs;
            }
            else
            {
                view = CreateView(name, attrs);
            }
            Apply(view, element);
            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                {
                    var childView = Create(child);
                    if (childView != null)
                    {
                        // As Android does, each child takes layout parameters from its element.
                        group.AddView(childView, new ViewGroup.LayoutParams(_context, childView.Attributes));
                    }
                }
            }
            view.FinishInflate();
            return view;
        }

        private View CreateView(string name, IAttributeSet attrs)
        {
            var type = FindViewType(name) ?? throw new InflateException("Binary XML file: Error inflating class " + name);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            // A view type without a (Context, IAttributeSet) constructor falls back here to its
            // (Context) constructor, where Android fails with InflateException.
            var view = ctor != null
                ? (View)ctor.Invoke(new object[] { _context, attrs })
                : (View)Activator.CreateInstance(type, _context);
            view.Attributes = attrs;
            return view;
        }

        /// <summary>The view type of a layout element: a widget's short name, or a full class name
        /// matched against the managed types' names or their registered Java names.</summary>
        internal static Type FindViewType(string name)
        {
            lock (TypeCache)
            {
                if (TypeCache.TryGetValue(name, out var known))
                {
                    return known;
                }
                var candidates = name.Contains('.')
                    ? new[] { name }
                    : new[] { "Android.Widget." + name, "Android.Views." + name, "Android.Webkit." + name };
                Type found = null;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    found = types.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract
                        && (candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase))
                            || t.GetCustomAttribute<RegisterAttribute>(false)?.Name.Replace('/', '.') == name));
                    if (found != null)
                    {
                        break;
                    }
                }
                TypeCache[name] = found;
                return found;
            }
        }

        private static string Attr(XElement element, string name, string ns = null)
        {
            return (ns == null ? element.Attribute(name) : element.Attribute(XName.Get(name, ns)))?.Value;
        }

        internal static int ParseId(string value)
        {
            if (value == null)
            {
                return View.NoId;
            }
            var name = value.Split('/').Last();
            var id = AndroidHost.ResourceId(name, "id");
            return id == 0 ? View.NoId : id;
        }

        private void Apply(View view, XElement element)
        {
            var id = Attr(element, "id", AndroidNs);
            if (id != null)
            {
                view.Id = ParseId(id);
            }
            var visibility = Attr(element, "visibility", AndroidNs);
            if (visibility == "gone")
            {
                view.Visibility = ViewStates.Gone;
            }
            else if (visibility == "invisible")
            {
                view.Visibility = ViewStates.Invisible;
            }
            if (Attr(element, "enabled", AndroidNs) == "false")
            {
                view.Enabled = false;
            }
            if (Attr(element, "clickable", AndroidNs) == "true")
            {
                view.Clickable = true;
            }
            if (Attr(element, "tag", AndroidNs) is string tag)
            {
                view.Tag = tag;
            }
            if (view is Android.Widget.TextView text)
            {
                if (Attr(element, "text", AndroidNs) is string value)
                {
                    text.Text = Resolve(value);
                }
                if (Attr(element, "hint", AndroidNs) is string hint)
                {
                    text.Hint = Resolve(hint);
                }
            }
            if (view is Android.Widget.CompoundButton compound && Attr(element, "checked", AndroidNs) == "true")
            {
                compound.Checked = true;
            }
        }

        private string Resolve(string value)
        {
            if (value.StartsWith("@string/", StringComparison.Ordinal))
            {
                var id = AndroidHost.ResourceId(value.Substring(8), "string");
                return id == 0 ? value : _context.Resources.GetString(id);
            }
            return value;
        }

        internal sealed class MergeGroup : ViewGroup
        {
            internal MergeGroup(Context context)
                : base(context)
            {
            }

            internal IEnumerable<View> Children()
            {
                for (var i = 0; i < ChildCount; i++)
                {
                    yield return GetChildAt(i);
                }
            }
        }

        /// <summary>A layout element's attributes, as views and bindings read them.</summary>
        private sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly List<XAttribute> _attributes;

            internal XmlAttributeSet(XElement element)
            {
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
            }

            public int AttributeCount => _attributes.Count;

            public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

            public string GetAttributeValue(int index) => _attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name)
                => _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;

            public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue)
                => bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;

            public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue)
                => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;

            public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
            {
                var value = GetAttributeValue(namespaceUri, attribute);
                if (value == null || !value.StartsWith("@", StringComparison.Ordinal))
                {
                    return defaultValue;
                }
                var parts = value.TrimStart('@', '+').Split('/');
                var id = AndroidHost.ResourceId(parts.Last(), parts.Length > 1 ? parts[0] : null);
                return id == 0 ? defaultValue : id;
            }

            public int IdAttributeResourceValue(int defaultValue) => GetAttributeResourceValue(AndroidNs, "id", defaultValue);
        }
    }
}

// Stand-in for the Java VM that Mono.Android's JNI layer talks to on a device. It holds Java
// objects behind handles, knows the Java classes that some stand-in provides (classes defined by a
// provider, and the managed types of stand-in assemblies), runs their methods, and raises the
// errors a device raises for a class or member that is not there (ClassNotFoundException,
// NoSuchMethodError, NoSuchFieldError). A Java exception thrown by a stand-in method reaches the
// managed caller as the managed type bound to its Java class, as Xamarin's runtime does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    /// <summary>A Java method of a stand-in class: the receiver (null for static ones) and the
    /// arguments decoded by the signature; Java objects arrive as <see cref="JavaInstance"/>.</summary>
    public delegate object JavaMethod(JavaInstance self, object[] args);

    /// <summary>Marks an assembly whose [Register]ed managed types stand for Java classes that exist
    /// (the host stand-ins); the [Register]ed types of other assemblies are bindings whose Java
    /// class must come from a stand-in.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class JavaStandInAssemblyAttribute : Attribute
    {
    }

    /// <summary>Names a provider of Java-only stand-in classes in an assembly.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class JavaClassProviderAttribute : Attribute
    {
        public JavaClassProviderAttribute(Type provider)
        {
            Provider = provider;
        }

        public Type Provider { get; }
    }

    /// <summary>Defines Java classes with <see cref="JavaVm.DefineClass"/>.</summary>
    public interface IJavaClassProvider
    {
        void DefineClasses();
    }

    /// <summary>A Java object: its class, its managed peer once one exists, and its Java-side state.</summary>
    public sealed class JavaInstance
    {
        internal IntPtr _handle;

        internal JavaInstance(JavaClass javaClass, object state = null)
        {
            Class = javaClass;
            State = state;
        }

        public JavaClass Class { get; }

        public object Peer { get; internal set; }

        public object State { get; set; }

        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        public IntPtr Handle => JavaVm.Register(this);

        public override string ToString()
        {
            // The hex after '@' comes from the managed hash code, not from Java's Object.hashCode.
            // A string object prints its text, as Java's String.toString does.
            return State as string ?? Class.Name.Replace('/', '.') + "@" + GetHashCode().ToString("x");
        }
    }

    /// <summary>A Java class: a stand-in defined by a provider, or one that stands for a managed type.</summary>
    public sealed class JavaClass
    {
        private readonly List<string> _interfaces = new List<string>();
        private readonly Dictionary<string, JavaMethod> _methods = new Dictionary<string, JavaMethod>();
        private readonly Dictionary<string, JavaMethod> _staticMethods = new Dictionary<string, JavaMethod>();
        private readonly Dictionary<string, Func<object>> _staticFields = new Dictionary<string, Func<object>>();
        private readonly Dictionary<string, object> _staticValues = new Dictionary<string, object>();
        private JavaInstance _classObject;

        internal JavaClass(string name, JavaClass super, Type managedType)
        {
            Name = name;
            Super = super;
            ManagedType = managedType;
        }

        public string Name { get; }

        public JavaClass Super { get; }

        /// <summary>The managed type this class stands for (an Android callable wrapper), if any.</summary>
        public Type ManagedType { get; }

        internal JavaInstance ClassObject => _classObject ??= new JavaInstance(JavaVm.FindClass("java/lang/Class"), this);

        public JavaClass Implements(params string[] interfaceNames)
        {
            _interfaces.AddRange(interfaceNames);
            return this;
        }

        public JavaClass Constructor(string signature, Action<JavaInstance, object[]> body)
        {
            _methods["<init>." + signature] = (self, args) =>
            {
                body(self, args);
                return null;
            };
            return this;
        }

        public JavaClass Method(string nameAndSignature, JavaMethod body)
        {
            _methods[nameAndSignature] = body;
            return this;
        }

        public JavaClass StaticMethod(string nameAndSignature, Func<object[], object> body)
        {
            _staticMethods[nameAndSignature] = (self, args) => body(args);
            return this;
        }

        public JavaClass StaticField(string nameAndSignature, Func<object> value)
        {
            _staticFields[nameAndSignature] = value;
            return this;
        }

        public bool IsAssignableTo(string name)
        {
            for (var c = this; c != null; c = c.Super)
            {
                if (c.Name == name || c.AllInterfaces().Contains(name))
                {
                    return true;
                }
            }
            return false;
        }

        private IEnumerable<string> AllInterfaces()
        {
            foreach (var name in _interfaces)
            {
                yield return name;
                var inner = JavaVm.TryFindClass(name);
                if (inner != null)
                {
                    foreach (var n in inner.AllInterfaces())
                    {
                        yield return n;
                    }
                }
            }
        }

        internal JavaMethod FindMethod(string id, bool isStatic)
        {
            for (var c = this; c != null; c = c.Super)
            {
                var table = isStatic ? c._staticMethods : c._methods;
                if (table.TryGetValue(id, out var method))
                {
                    return method;
                }
            }
            return null;
        }

        internal bool HasStaticField(string id)
        {
            for (var c = this; c != null; c = c.Super)
            {
                if (c._staticFields.ContainsKey(id) || c._staticValues.ContainsKey(id))
                {
                    return true;
                }
            }
            return false;
        }

        internal object GetStaticField(string id)
        {
            for (var c = this; c != null; c = c.Super)
            {
                if (c._staticValues.TryGetValue(id, out var value))
                {
                    return value;
                }
                if (c._staticFields.TryGetValue(id, out var field))
                {
                    // The value is computed on the first read and cached in the declaring class's
                    // table, so later reads return the same object. Java instead runs a class's
                    // whole static initializer once, when the class is initialized.
                    return c._staticValues[id] = field();
                }
            }
            throw new Java.Lang.NoSuchFieldError(Name.Replace('/', '.') + "." + id);
        }

        internal void SetStaticField(string id, object value)
        {
            _staticValues[id] = value;
        }
    }

    /// <summary>The handle table, the class registry and the calls that the JNI layer makes.</summary>
    public static class JavaVm
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<IntPtr, JavaInstance> Handles = new Dictionary<IntPtr, JavaInstance>();
        private static readonly Dictionary<IntPtr, object> Ids = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<string, JavaClass> Classes = new Dictionary<string, JavaClass>();
        private static readonly Dictionary<Type, JavaClass> ManagedClasses = new Dictionary<Type, JavaClass>();
        private static readonly Dictionary<string, List<Type>> Bound = new Dictionary<string, List<Type>>();
        private static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();
        private static readonly HashSet<Assembly> StandInAssemblies = new HashSet<Assembly>();
        private static long _next = 0x1000;

        /// <summary>Defines a Java class; its super class must be known already.</summary>
        public static JavaClass DefineClass(string name, string superName = "java/lang/Object")
        {
            lock (Gate)
            {
                var super = superName == null ? null : FindClass(superName);
                var javaClass = new JavaClass(name, super, null);
                Classes[name] = javaClass;
                return javaClass;
            }
        }

        /// <summary>The class of that name, or ClassNotFoundException as on a device without it.</summary>
        public static JavaClass FindClass(string name)
        {
            return TryFindClass(name) ?? throw new Java.Lang.ClassNotFoundException(
                "Didn't find class \"" + name.Replace('/', '.') + "\" on path: DexPathList[[base.apk]]");
        }

        public static JavaClass TryFindClass(string name)
        {
            lock (Gate)
            {
                if (Classes.TryGetValue(name, out var known))
                {
                    return known;
                }
                ScanAssemblies(false);
                if (Classes.TryGetValue(name, out known))
                {
                    return known;
                }
                var standIn = BoundTypes(name).FirstOrDefault(t => StandInAssemblies.Contains(t.Assembly));
                if (standIn == null)
                {
                    // As a device loads classes from the whole package, the whole closure of
                    // referenced assemblies is looked at before the class is given up.
                    ScanAssemblies(true);
                    if (Classes.TryGetValue(name, out known))
                    {
                        return known;
                    }
                    standIn = BoundTypes(name).FirstOrDefault(t => StandInAssemblies.Contains(t.Assembly));
                }
                return standIn == null ? null : ClassOf(standIn);
            }
        }

        /// <summary>The Java class of a managed type: the one it is bound to, or its callable wrapper.</summary>
        public static JavaClass ClassOf(Type type)
        {
            lock (Gate)
            {
                if (ManagedClasses.TryGetValue(type, out var known))
                {
                    return known;
                }
                ScanAssemblies(false);
                var register = type.GetCustomAttribute<RegisterAttribute>(false);
                if (register != null && register.DoNotGenerateAcw && !StandInAssemblies.Contains(type.Assembly))
                {
                    // A binding type: its Java class comes from the library, if a stand-in has it.
                    return FindClass(register.Name);
                }
                if (register != null && Classes.TryGetValue(register.Name.Replace('.', '/'), out known))
                {
                    return known;
                }
                var baseType = type.BaseType;
                JavaClass super = null;
                if (baseType != null && (typeof(Java.Lang.Object).IsAssignableFrom(baseType) || typeof(Java.Lang.Throwable).IsAssignableFrom(baseType)))
                {
                    super = ClassOf(baseType);
                }
                else if (type != typeof(Java.Lang.Object))
                {
                    super = FindClass("java/lang/Object");
                }
                // A managed type without [Register] is named crc64/ plus its full name, with '+'
                // written as '$'. Xamarin's callable wrappers are placed in a package named from a
                // CRC-64 hash instead.
                var name = register?.Name.Replace('.', '/') ?? "crc64/" + type.FullName.Replace('.', '/').Replace('+', '$');
                var javaClass = new JavaClass(name, super, type);
                foreach (var face in type.GetInterfaces())
                {
                    var faceName = face.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                    if (faceName != null)
                    {
                        javaClass.Implements(faceName);
                    }
                }
                ManagedClasses[type] = javaClass;
                // Only registered types enter the name table, so FindClass cannot reach a wrapper
                // by its crc64 name. Only ClassOf returns it. On a device, the generated wrapper
                // class can be loaded by its name.
                if (register != null)
                {
                    Classes[name] = javaClass;
                }
                return javaClass;
            }
        }

        /// <summary>A new Java object of a stand-in class, constructed as Java would.</summary>
        public static JavaInstance NewObject(string className, string signature = "()V", params object[] args)
        {
            var instance = new JavaInstance(FindClass(className));
            RunConstructor(instance, signature, args);
            return instance;
        }

        /// <summary>A Java string.</summary>
        public static JavaInstance NewString(string value)
        {
            return value == null ? null : new JavaInstance(FindClass("java/lang/String"), value);
        }

        /// <summary>The exception to throw from a stand-in method for a Java throwable of that class.</summary>
        public static System.Exception Throw(string className, string message)
        {
            var instance = new JavaInstance(TryFindClass(className) ?? DefineClass(className, "java/lang/Exception"));
            instance.Fields["detailMessage"] = message;
            return new PendingJavaException(instance);
        }

        /// <summary>Calls a Java method on a Java object as Java code would (virtual dispatch).</summary>
        public static object CallMethod(JavaInstance self, string nameAndSignature, params object[] args)
        {
            return Invoke(self, self.Class, nameAndSignature, args, true);
        }

        /// <summary>The managed peer of a Java object: the existing one or a new wrapper.</summary>
        public static T Peer<T>(JavaInstance instance) where T : class
        {
            return instance == null ? null : (T)GetPeer(instance, typeof(T));
        }

        /// <summary>The Java object behind a handle or managed peer (null for null).</summary>
        public static JavaInstance InstanceOf(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case JavaInstance instance:
                    return instance;
                case string text:
                    return NewString(text);
                case IntPtr handle:
                    return Get(handle);
                case Java.Lang.Object peer:
                    return peer.Core.Instance(peer);
                case Java.Lang.Throwable throwable:
                    return throwable.Core.Instance(throwable);
                default:
                    throw new ArgumentException("Not a Java object: " + value.GetType());
            }
        }

        /// <summary>
        /// Each object gets one handle, which is reused on every later call and stays in the table
        /// for the life of the process. JNI on a device hands out a new local reference for each
        /// call and frees it when the native frame returns.
        /// </summary>
        internal static IntPtr Register(JavaInstance instance)
        {
            if (instance == null)
            {
                return IntPtr.Zero;
            }
            lock (Gate)
            {
                if (instance._handle == IntPtr.Zero)
                {
                    instance._handle = new IntPtr(_next++);
                    Handles[instance._handle] = instance;
                }
                return instance._handle;
            }
        }

        internal static JavaInstance Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            lock (Gate)
            {
                if (Handles.TryGetValue(handle, out var instance))
                {
                    return instance;
                }
            }
            throw new ArgumentException("JNI ERROR (app bug): accessed stale or invalid reference 0x" + handle.ToString("x"));
        }

        internal static IntPtr NewId(object id)
        {
            lock (Gate)
            {
                var handle = new IntPtr(_next++);
                Ids[handle] = id;
                return handle;
            }
        }

        internal static T GetId<T>(IntPtr id) where T : class
        {
            lock (Gate)
            {
                if (Ids.TryGetValue(id, out var value) && value is T typed)
                {
                    return typed;
                }
            }
            throw new ArgumentException("Invalid JNI id 0x" + id.ToString("x"));
        }

        internal static JavaClass ClassFromHandle(IntPtr handle)
        {
            return Get(handle)?.State as JavaClass ?? throw new ArgumentException("Not a class reference");
        }

        internal static object GetPeer(JavaInstance instance, Type wanted)
        {
            if (instance == null)
            {
                return null;
            }
            if (instance.Peer != null && wanted.IsInstanceOfType(instance.Peer))
            {
                return instance.Peer;
            }
            if (wanted == typeof(string))
            {
                return instance.State as string;
            }
            var type = WrapperType(instance, wanted);
            var handle = Register(instance);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (ctor == null)
            {
                throw new NotSupportedException("Unable to activate instance of type " + type + " from native handle 0x" + handle.ToString("x"));
            }
            try
            {
                return ctor.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        private static Type WrapperType(JavaInstance instance, Type wanted)
        {
            for (var c = instance.Class; c != null; c = c.Super)
            {
                if (c.ManagedType != null && !c.ManagedType.IsAbstract && wanted.IsAssignableFrom(c.ManagedType)
                    && c.ManagedType.GetCustomAttribute<RegisterAttribute>(false) != null)
                {
                    return c.ManagedType;
                }
                var bound = BoundTypes(c.Name).FirstOrDefault(t => !t.IsAbstract && !t.IsInterface && wanted.IsAssignableFrom(t));
                if (bound != null)
                {
                    return bound;
                }
            }
            var wantedName = wanted == typeof(Java.Lang.Object) ? "java/lang/Object" : wanted.GetCustomAttribute<RegisterAttribute>(false)?.Name;
            var invoker = wantedName == null ? null
                : BoundTypes(wantedName).FirstOrDefault(t => !t.IsAbstract && !t.IsInterface && wanted.IsAssignableFrom(t));
            invoker ??= wanted.Assembly.GetType(wanted.FullName + "Invoker");
            if (invoker != null && wanted.IsAssignableFrom(invoker))
            {
                return invoker;
            }
            if (!wanted.IsAbstract && !wanted.IsInterface)
            {
                return wanted;
            }
            throw new InvalidCastException("Unable to convert instance of type '" + instance.Class.Name.Replace('/', '.') + "' to type '" + wanted.FullName + "'.");
        }

        private static IEnumerable<Type> BoundTypes(string javaName)
        {
            lock (Gate)
            {
                ScanAssemblies(false);
                return Bound.TryGetValue(javaName, out var list) ? list.ToList() : new List<Type>();
            }
        }

        private static void ScanAssemblies(bool closure)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            if (closure)
            {
                var queue = new Queue<Assembly>(assemblies);
                var seen = new HashSet<string>(assemblies.Select(a => a.FullName));
                while (queue.Count > 0)
                {
                    foreach (var name in queue.Dequeue().GetReferencedAssemblies())
                    {
                        if (!seen.Add(name.FullName))
                        {
                            continue;
                        }
                        try
                        {
                            var loaded = Assembly.Load(name);
                            assemblies.Add(loaded);
                            queue.Enqueue(loaded);
                        }
                        catch (System.Exception)
                        {
                            // An assembly that cannot be loaded holds no class for us.
                        }
                    }
                }
            }
            var providers = new List<Type>();
            foreach (var assembly in assemblies)
            {
                if (assembly.IsDynamic || !Scanned.Add(assembly))
                {
                    continue;
                }
                if (assembly.GetCustomAttribute<JavaStandInAssemblyAttribute>() != null)
                {
                    StandInAssemblies.Add(assembly);
                }
                providers.AddRange(assembly.GetCustomAttributes<JavaClassProviderAttribute>().Select(m => m.Provider));
                if (!assembly.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android") && assembly != typeof(JavaVm).Assembly)
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    var register = type.GetCustomAttribute<RegisterAttribute>(false);
                    if (register == null)
                    {
                        continue;
                    }
                    var javaName = register.Name.Replace('.', '/');
                    if (!Bound.TryGetValue(javaName, out var list))
                    {
                        Bound[javaName] = list = new List<Type>();
                    }
                    list.Add(type);
                }
            }
            // Mono.Android's own classes come first, the other providers lean on them.
            providers.Sort((a, b) => (b.Assembly == typeof(JavaVm).Assembly).CompareTo(a.Assembly == typeof(JavaVm).Assembly));
            foreach (var provider in providers)
            {
                ((IJavaClassProvider)Activator.CreateInstance(provider, true)).DefineClasses();
            }
        }

        internal static void RunConstructor(JavaInstance instance, string signature, object[] args)
        {
            // The lookup walks super classes, so a constructor registered on a super class also
            // serves its subclasses, although Java does not inherit constructors. With no
            // registered constructor, ()V still succeeds and does nothing, like the default
            // constructor Java gives a class that declares none. Any other signature throws
            // NoSuchMethodError.
            var ctor = instance.Class.FindMethod("<init>." + signature, false);
            if (ctor != null)
            {
                Run(() => ctor(instance, args));
            }
            else if (signature != "()V")
            {
                throw new Java.Lang.NoSuchMethodError("no constructor " + signature + " in class " + instance.Class.Name.Replace('/', '.'));
            }
        }

        internal static object Invoke(JavaInstance self, JavaClass start, string id, object[] args, bool isVirtual)
        {
            if (self == null)
            {
                throw new Java.Lang.NullPointerException("Attempt to invoke method '" + id + "' on a null object reference");
            }
            if (isVirtual && TryInvokeManaged(self, id, args, out var result))
            {
                return result;
            }
            var method = start.FindMethod(id, false) ?? (isVirtual ? self.Class.FindMethod(id, false) : null);
            if (method == null)
            {
                throw new Java.Lang.NoSuchMethodError("No virtual method " + id + " in class " + self.Class.Name.Replace('/', '.'));
            }
            return Run(() => method(self, args));
        }

        internal static object InvokeStatic(JavaClass javaClass, string id, object[] args)
        {
            var method = javaClass.FindMethod(id, true)
                ?? throw new Java.Lang.NoSuchMethodError("No static method " + id + " in class " + javaClass.Name.Replace('/', '.'));
            return Run(() => method(null, args));
        }

        /// <summary>Runs Java code and turns a pending Java exception into its managed peer.</summary>
        internal static object Run(Func<object> body)
        {
            try
            {
                return body();
            }
            catch (PendingJavaException pending)
            {
                throw (System.Exception)GetPeer(pending.Throwable, typeof(Java.Lang.Throwable));
            }
        }

        /// <summary>A Java call on an object whose class is a managed type's callable wrapper reaches
        /// the managed member registered for it, as the wrapper's native method would.</summary>
        private static bool TryInvokeManaged(JavaInstance self, string id, object[] args, out object result)
        {
            result = null;
            var peer = self.Peer;
            if (peer == null || self.Class.ManagedType == null)
            {
                return false;
            }
            var dot = id.IndexOf('.');
            var name = id.Substring(0, dot);
            var signature = id.Substring(dot + 1);
            var type = peer.GetType();
            foreach (var method in Candidates(type))
            {
                var register = Registered(method);
                if (register == null || register.Name != name || register.Signature != signature || IsBinding(method.DeclaringType))
                {
                    continue;
                }
                var parameters = method.GetParameters();
                var values = new object[parameters.Length];
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = args[i] is JavaInstance instance ? GetPeer(instance, parameters[i].ParameterType) : args[i];
                }
                try
                {
                    result = method.Invoke(peer, values);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    throw e.InnerException;
                }
                return true;
            }
            return false;
        }

        private static IEnumerable<MethodInfo> Candidates(Type type)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var method in t.GetMethods(all | BindingFlags.DeclaredOnly))
                {
                    yield return method;
                }
            }
            foreach (var face in type.GetInterfaces())
            {
                var map = type.GetInterfaceMap(face);
                for (var i = 0; i < map.InterfaceMethods.Length; i++)
                {
                    if (Registered(map.InterfaceMethods[i]) != null && !IsBinding(map.TargetMethods[i].DeclaringType))
                    {
                        yield return new InterfaceTarget(map.InterfaceMethods[i], map.TargetMethods[i]).Method;
                    }
                }
            }
        }

        private static RegisterAttribute Registered(MethodInfo method)
        {
            if (InterfaceTarget.Sources.TryGetValue(method, out var source))
            {
                return Registered(source);
            }
            for (var m = method; m != null;)
            {
                var register = m.GetCustomAttribute<RegisterAttribute>(false);
                if (register != null)
                {
                    return register;
                }
                var property = m.DeclaringType?.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.GetMethod == m || p.SetMethod == m);
                register = property?.GetCustomAttribute<RegisterAttribute>(false);
                if (register != null)
                {
                    return register;
                }
                var baseMethod = m.GetBaseDefinition();
                m = baseMethod == m ? null : baseMethod;
            }
            return null;
        }

        private static bool IsBinding(Type type)
        {
            return type.GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw == true;
        }

        /// <summary>Remembers which interface member a class's implementing method answers for.</summary>
        private sealed class InterfaceTarget
        {
            internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<MethodInfo, MethodInfo> Sources
                = new System.Runtime.CompilerServices.ConditionalWeakTable<MethodInfo, MethodInfo>();

            internal InterfaceTarget(MethodInfo interfaceMethod, MethodInfo target)
            {
                Sources.AddOrUpdate(target, interfaceMethod);
                Method = target;
            }

            internal MethodInfo Method { get; }
        }
    }

    /// <summary>A Java exception thrown by a stand-in method, not yet handed to managed code.</summary>
    public sealed class PendingJavaException : System.Exception
    {
        internal PendingJavaException(JavaInstance throwable)
            : base(throwable.Fields.TryGetValue("detailMessage", out var message) ? message as string : null)
        {
            Throwable = throwable;
        }

        public JavaInstance Throwable { get; }
    }
}

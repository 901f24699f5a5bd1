// Stand-in for Mono.Android's Android.Runtime namespace: JNIEnv and JValue over the stand-in Java
// VM, the binding attributes, IJavaObject, and the Java collection, array and stream wrappers
// that the generated bindings and the app call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Java.Interop;

[assembly: Android.Runtime.JavaStandInAssembly]
[assembly: Android.Runtime.JavaClassProvider(typeof(Android.Runtime.CoreJavaClasses))]

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
        | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }

        public string Signature { get; set; }

        public string Connector { get; set; }

        public bool DoNotGenerateAcw { get; set; }

        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class IntDefinitionAttribute : Attribute
    {
        public IntDefinitionAttribute(string constantType)
        {
            ConstantType = constantType;
        }

        public string ConstantType { get; }

        public string JniField { get; set; }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }

        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
            : base(jniPeerTypeName, managedPeerType, isInterface)
        {
        }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            // CreateDelegate hands back the same delegate unchanged, whereas Mono.Android wraps it
            // in a generated delegate that catches managed exceptions and raises them on the Java
            // side.
            return dlg;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal long _j;
        [FieldOffset(0)] internal IntPtr _l;

        public JValue(bool value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(sbyte value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(char value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(short value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(int value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(long value) : this() { _j = value; }
        public JValue(float value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(double value) : this() { _j = new JniArgumentValue(value)._j; }
        public JValue(IntPtr value) : this() { _l = value; }
        public JValue(IJavaObject value) : this() { _l = value == null ? IntPtr.Zero : value.Handle; }
    }

    /// <summary>The JNI calls of the generated bindings, answered by the stand-in Java VM.</summary>
    public static class JNIEnv
    {
        private sealed class MemberId
        {
            internal JavaClass Class;
            internal string Id;
        }

        public static IntPtr FindClass(string classname)
        {
            return JavaVm.Register(JavaVm.FindClass(classname).ClassObject);
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
            {
                cachedJniClassHandle = FindClass(classname);
            }
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type)
        {
            return JavaVm.Register(JavaVm.ClassOf(type).ClassObject);
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            var javaClass = JavaVm.ClassFromHandle(kls);
            var id = name + "." + signature;
            // Unlike JNI's GetMethodID, which throws NoSuchMethodError for any method the class
            // lacks, this stub lets the lookup succeed for the no-argument constructor and for any
            // class whose superclass chain includes a managed type, even when no such method is
            // defined.
            if (javaClass.FindMethod(id, false) == null && !(name == "<init>" && signature == "()V") && !HasManagedSide(javaClass))
            {
                throw new Java.Lang.NoSuchMethodError("no non-static method \"L" + javaClass.Name + ";." + name + signature + "\"");
            }
            return JavaVm.NewId(new MemberId { Class = javaClass, Id = id });
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            var javaClass = JavaVm.ClassFromHandle(kls);
            var id = name + "." + signature;
            if (javaClass.FindMethod(id, true) == null)
            {
                throw new Java.Lang.NoSuchMethodError("no static method \"L" + javaClass.Name + ";." + name + signature + "\"");
            }
            return JavaVm.NewId(new MemberId { Class = javaClass, Id = id });
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            var javaClass = JavaVm.ClassFromHandle(kls);
            var id = name + "." + signature;
            if (!javaClass.HasStaticField(id))
            {
                throw new Java.Lang.NoSuchFieldError("no \"" + signature + "\" field \"" + name + "\" in class \"L" + javaClass.Name + ";\"");
            }
            return JavaVm.NewId(new MemberId { Class = javaClass, Id = id });
        }

        private static bool HasManagedSide(JavaClass javaClass)
        {
            for (var c = javaClass; c != null; c = c.Super)
            {
                if (c.ManagedType != null)
                {
                    return true;
                }
            }
            return false;
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            var field = JavaVm.GetId<MemberId>(jfieldID);
            return JavaVm.Register(JavaVm.InstanceOf(field.Class.GetStaticField(field.Id)));
        }

        public static int GetStaticIntField(IntPtr jclass, IntPtr jfieldID)
        {
            var field = JavaVm.GetId<MemberId>(jfieldID);
            return Convert.ToInt32(field.Class.GetStaticField(field.Id));
        }

        public static long GetStaticLongField(IntPtr jclass, IntPtr jfieldID)
        {
            var field = JavaVm.GetId<MemberId>(jfieldID);
            return Convert.ToInt64(field.Class.GetStaticField(field.Id));
        }

        private static unsafe object Call(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms, bool isVirtual)
        {
            var method = JavaVm.GetId<MemberId>(jmethod);
            var args = Decode(method.Id, parms);
            var instance = JavaVm.Get(jobject);
            return JavaVm.Invoke(instance, isVirtual ? instance?.Class ?? method.Class : JavaVm.ClassFromHandle(jclass), method.Id, args, isVirtual);
        }

        private static unsafe object[] Decode(string id, JValue* parms)
        {
            var types = JniSignature.Parameters(JniSignature.Of(id));
            var values = new object[types.Count];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = JniSignature.Decode(types[i], parms[i]._j);
            }
            return values;
        }

        private static unsafe object Call(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue[] parms, bool isVirtual)
        {
            fixed (JValue* p = parms)
            {
                return Call(jobject, jclass, jmethod, p, isVirtual);
            }
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JniSignature.Reference(Call(jobject, IntPtr.Zero, jmethod, parms, true)).Handle;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => JniSignature.Reference(Call(jobject, IntPtr.Zero, jmethod, parms, true)).Handle;
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, IntPtr.Zero, jmethod, parms, true);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, IntPtr.Zero, jmethod, parms, true);
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, IntPtr.Zero, jmethod, parms, true);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, IntPtr.Zero, jmethod, parms, true);
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt32(Call(jobject, IntPtr.Zero, jmethod, parms, true));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Convert.ToInt32(Call(jobject, IntPtr.Zero, jmethod, parms, true));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => JniSignature.Reference(Call(jobject, jclass, jmethod, parms, false)).Handle;
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => JniSignature.Reference(Call(jobject, jclass, jmethod, parms, false)).Handle;
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, jclass, jmethod, parms, false);

        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            var method = JavaVm.GetId<MemberId>(jmethod);
            fixed (JValue* p = parms)
            {
                return JniSignature.Reference(JavaVm.InvokeStatic(method.Class, method.Id, Decode(method.Id, p))).Handle;
            }
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
        {
            return JavaVm.Register(new JavaInstance(JavaVm.ClassOf(type)));
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            return JavaVm.Register(new JavaInstance(JavaVm.ClassFromHandle(jclass)));
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
        {
            fixed (JValue* p = constructorParameters)
            {
                JavaVm.RunConstructor(JavaVm.Get(instance), jniCtorSignature, Decode(jniCtorSignature, p));
            }
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            var ctor = JavaVm.GetId<MemberId>(constructorId);
            var signature = JniSignature.Of(ctor.Id);
            fixed (JValue* p = constructorParameters)
            {
                JavaVm.RunConstructor(JavaVm.Get(instance), signature, Decode(signature, p));
            }
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        /// <summary>
        /// Empty in this stub, so no reference is released; in Mono.Android this deletes the JNI
        /// local reference.
        /// </summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
        }

        /// <summary>
        /// Empty in this stub, so no reference is released; in Mono.Android this deletes the JNI
        /// global reference.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            // Returns the same handle rather than creating a new global reference as JNI does, so
            // the result and its source are the same handle here.
            return jobject;
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return JavaVm.Register(JavaVm.Get(jobject).Class.ClassObject);
        }

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            var instance = JavaVm.Get(obj);
            // A null object gives false in this stub, while JNI's IsInstanceOf reports true for a
            // null object against any class.
            return instance != null && instance.Class.IsAssignableTo(JavaVm.ClassFromHandle(clazz).Name);
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            return JavaVm.Get(jobject)?.Class.Name.Replace('/', '.');
        }

        public static IntPtr NewString(string text)
        {
            return JavaVm.Register(JavaVm.NewString(text));
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            // The transfer argument is ignored, so the handle is never released, unlike
            // Mono.Android, which deletes the reference when ownership is TransferLocalRef or
            // TransferGlobalRef.
            return JavaVm.Get(value)?.State as string;
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            return JavaVm.Register(JavaArrays.New(array, typeof(T)));
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            return JavaArrays.ToManaged(JavaVm.Get(array_ptr), element_type);
        }

        public static void CopyArray(Array source, IntPtr dest)
        {
            JavaArrays.Fill(JavaVm.Get(dest), source);
        }

        public static void CopyArray<T>(T[] source, IntPtr dest)
        {
            CopyArray((Array)source, dest);
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            CopyArray(src, (Array)dest);
        }

        public static void CopyArray(IntPtr src, Array dest)
        {
            var copy = JavaArrays.ToManaged(JavaVm.Get(src), dest.GetType().GetElementType());
            Array.Copy(copy, dest, Math.Min(copy.Length, dest.Length));
        }
    }

    /// <summary>Java arrays: an instance of an array class holding the elements as Java values.</summary>
    internal static class JavaArrays
    {
        internal static JavaInstance New(Array array, Type elementType)
        {
            if (array == null)
            {
                return null;
            }
            var instance = new JavaInstance(ArrayClass(elementType));
            Fill(instance, array);
            return instance;
        }

        internal static void Fill(JavaInstance instance, Array source)
        {
            if (instance == null || source == null)
            {
                return;
            }
            var values = new object[source.Length];
            for (var i = 0; i < values.Length; i++)
            {
                var item = source.GetValue(i);
                values[i] = item == null || item.GetType().IsPrimitive ? item : JavaVm.InstanceOf(item);
            }
            instance.State = values;
        }

        internal static Array ToManaged(JavaInstance instance, Type elementType)
        {
            if (instance == null)
            {
                return null;
            }
            var values = (object[])instance.State;
            var result = Array.CreateInstance(elementType, values.Length);
            for (var i = 0; i < values.Length; i++)
            {
                result.SetValue(values[i] is JavaInstance item ? JavaVm.GetPeer(item, elementType) : values[i], i);
            }
            return result;
        }

        private static JavaClass ArrayClass(Type elementType)
        {
            // Only byte and int element types get a primitive array descriptor here; every other
            // type, including other primitives such as char or long, gets an Object array class,
            // whereas Java has a distinct array class for each primitive type.
            var name = "[" + (elementType == typeof(byte) ? "B" : elementType == typeof(int) ? "I" : "Ljava/lang/Object;");
            return JavaVm.TryFindClass(name) ?? JavaVm.DefineClass(name);
        }
    }

    /// <summary>The Java classes of java.lang and java.util that the JNI layer itself uses.</summary>
    internal sealed class CoreJavaClasses : IJavaClassProvider
    {
        public void DefineClasses()
        {
            JavaVm.DefineClass("java/lang/Object", null);
            JavaVm.DefineClass("java/lang/Class");
            JavaVm.DefineClass("java/lang/String");
            JavaVm.DefineClass("java/util/ArrayList").Implements("java/util/List", "java/util/Collection");
            JavaVm.DefineClass("java/util/HashSet").Implements("java/util/Set", "java/util/Collection");
            JavaVm.DefineClass("java/io/InputStream");
        }
    }

    /// <summary>A Java collection seen from managed code; its elements live in the Java object.</summary>
    [Register("java/util/Collection", DoNotGenerateAcw = true)]
    public class JavaCollection : Java.Lang.Object, ICollection
    {
        public JavaCollection()
            : this(JavaVm.Register(new JavaInstance(JavaVm.FindClass("java/util/ArrayList"), new List<object>())), JniHandleOwnership.DoNotTransfer)
        {
        }

        public JavaCollection(IEnumerable items)
            : this()
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public JavaCollection(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
            var instance = JavaVm.Get(handle);
            if (instance != null && instance.State == null)
            {
                instance.State = new List<object>();
            }
        }

        internal List<object> Items => (List<object>)JavaVm.InstanceOf(this).State;

        public int Count => Items.Count;

        public bool IsSynchronized => false;

        public object SyncRoot => Items;

        internal virtual void Add(object item)
        {
            Items.Add(ToJava(item));
        }

        internal static object ToJava(object item)
        {
            return item == null || item.GetType().IsPrimitive ? item : JavaVm.InstanceOf(item);
        }

        internal static object FromJava(object item, Type type)
        {
            return item is JavaInstance instance ? JavaVm.GetPeer(instance, type) : item;
        }

        public void CopyTo(Array array, int index)
        {
            foreach (var item in this)
            {
                array.SetValue(item, index++);
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (var item in Items.ToList())
            {
                yield return FromJava(item, typeof(Java.Lang.Object));
            }
        }

        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var instance = JavaVm.Get(handle);
            if (instance == null)
            {
                return null;
            }
            return instance.Peer as ICollection ?? new JavaCollection(handle, transfer);
        }

        public static IntPtr ToLocalJniHandle(ICollection items)
        {
            if (items == null)
            {
                return IntPtr.Zero;
            }
            return items is Java.Lang.Object peer ? peer.Handle : new JavaCollection(items).Handle;
        }
    }

    [Register("java/util/Set", DoNotGenerateAcw = true)]
    public class JavaSet : JavaCollection
    {
        public JavaSet()
            : base(JavaVm.Register(new JavaInstance(JavaVm.FindClass("java/util/HashSet"), new List<object>())), JniHandleOwnership.DoNotTransfer)
        {
        }

        public JavaSet(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        internal override void Add(object item)
        {
            var value = ToJava(item);
            if (!Items.Contains(value))
            {
                Items.Add(value);
            }
        }

        public static new ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var instance = JavaVm.Get(handle);
            if (instance == null)
            {
                return null;
            }
            return instance.Peer as ICollection ?? new JavaSet(handle, transfer);
        }

        public static new IntPtr ToLocalJniHandle(ICollection items)
        {
            if (items == null)
            {
                return IntPtr.Zero;
            }
            if (items is Java.Lang.Object peer)
            {
                return peer.Handle;
            }
            var set = new JavaSet();
            foreach (var item in items)
            {
                set.Add(item);
            }
            return set.Handle;
        }
    }

    [Register("java/util/List", DoNotGenerateAcw = true)]
    public class JavaList : JavaCollection, IList
    {
        public JavaList()
        {
        }

        public JavaList(IEnumerable items)
            : base(items)
        {
        }

        public JavaList(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public bool IsFixedSize => false;

        public bool IsReadOnly => false;

        public object this[int index]
        {
            get => FromJava(Items[index], typeof(Java.Lang.Object));
            set => Items[index] = ToJava(value);
        }

        int IList.Add(object value)
        {
            Add(value);
            return Count - 1;
        }

        public void Clear() => Items.Clear();

        public bool Contains(object value) => Items.Contains(ToJava(value));

        public int IndexOf(object value) => Items.IndexOf(ToJava(value));

        public void Insert(int index, object value) => Items.Insert(index, ToJava(value));

        public void Remove(object value) => Items.Remove(ToJava(value));

        public void RemoveAt(int index) => Items.RemoveAt(index);
    }

    public class JavaCollection<T> : JavaCollection, ICollection<T>
    {
        public JavaCollection()
        {
        }

        public JavaCollection(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public bool IsReadOnly => false;

        void ICollection<T>.Add(T item) => Add(item);

        public void Clear() => Items.Clear();

        public bool Contains(T item) => Items.Contains(ToJava(item));

        public void CopyTo(T[] array, int arrayIndex) => CopyTo((Array)array, arrayIndex);

        public bool Remove(T item) => Items.Remove(ToJava(item));

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach (var item in Items.ToList())
            {
                yield return (T)FromJava(item, typeof(T));
            }
        }

        public static new JavaCollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : JavaVm.Get(handle).Peer as JavaCollection<T> ?? new JavaCollection<T>(handle, transfer);
        }

        public static IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            if (items == null)
            {
                return IntPtr.Zero;
            }
            if (items is Java.Lang.Object peer)
            {
                return peer.Handle;
            }
            var collection = new JavaCollection<T>();
            foreach (var item in items)
            {
                collection.Add(item);
            }
            return collection.Handle;
        }
    }

    public class JavaSet<T> : JavaSet, ICollection<T>
    {
        public JavaSet()
        {
        }

        public JavaSet(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public bool IsReadOnly => false;

        void ICollection<T>.Add(T item) => Add(item);

        public void Clear() => Items.Clear();

        public bool Contains(T item) => Items.Contains(ToJava(item));

        public void CopyTo(T[] array, int arrayIndex) => CopyTo((Array)array, arrayIndex);

        public bool Remove(T item) => Items.Remove(ToJava(item));

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach (var item in Items.ToList())
            {
                yield return (T)FromJava(item, typeof(T));
            }
        }

        public static new JavaSet<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : JavaVm.Get(handle).Peer as JavaSet<T> ?? new JavaSet<T>(handle, transfer);
        }

        public static IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            if (items == null)
            {
                return IntPtr.Zero;
            }
            if (items is Java.Lang.Object peer)
            {
                return peer.Handle;
            }
            var set = new JavaSet<T>();
            foreach (var item in items)
            {
                set.Add(item);
            }
            return set.Handle;
        }
    }

    public static class JavaArray<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            return value == null ? IntPtr.Zero : JavaVm.Register(JavaArrays.New(value.ToArray(), typeof(T)));
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return (T[])JavaArrays.ToManaged(JavaVm.Get(handle), typeof(T));
        }
    }

    /// <summary>A Java InputStream over a managed stream.</summary>
    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream value)
        {
            return value == null ? IntPtr.Zero : JavaVm.Register(new JavaInstance(JavaVm.FindClass("java/io/InputStream"), value));
        }
    }

    /// <summary>A managed stream over a Java InputStream.</summary>
    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var instance = JavaVm.Get(handle);
            // A Java stream that was not built from a managed Stream reads as the empty
            // Stream.Null in this stub, whereas Mono.Android wraps the Java InputStream so that
            // reads go through to it.
            return instance == null ? null : instance.State as Stream ?? Stream.Null;
        }
    }
}

// Stand-in for Java.Interop (part of Mono.Android): the peer members, references and argument
// values that the generated bindings of LorviNo.Clustering, LorviNo.Android.Psam and Com.Abbyy.Mobile call, over the stand-in Java VM.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }

        JniPeerMembers JniPeerMembers { get; }
    }

    public enum JniObjectReferenceType
    {
        Invalid = 0,
        Local = 1,
        Global = 2,
        WeakGlobal = 3,
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; }

        public JniObjectReferenceType Type { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal bool _z;
        [FieldOffset(0)] internal sbyte _b;
        [FieldOffset(0)] internal char _c;
        [FieldOffset(0)] internal short _s;
        [FieldOffset(0)] internal int _i;
        [FieldOffset(0)] internal long _j;
        [FieldOffset(0)] internal float _f;
        [FieldOffset(0)] internal double _d;
        [FieldOffset(0)] internal IntPtr _l;

        public JniArgumentValue(bool value) : this() { _z = value; }
        public JniArgumentValue(sbyte value) : this() { _b = value; }
        public JniArgumentValue(char value) : this() { _c = value; }
        public JniArgumentValue(short value) : this() { _s = value; }
        public JniArgumentValue(int value) : this() { _i = value; }
        public JniArgumentValue(long value) : this() { _j = value; }
        public JniArgumentValue(float value) : this() { _f = value; }
        public JniArgumentValue(double value) : this() { _d = value; }
        public JniArgumentValue(IntPtr value) : this() { _l = value; }
        public JniArgumentValue(JniObjectReference value) : this() { _l = value.Handle; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Only the name is kept here; the library's ExportAttribute also has Throws and
        /// SuperArgumentsString, which this stub does not have.
        /// </summary>
        public string Name { get; }
    }

    public sealed class JniType
    {
        internal JniType(JavaClass javaClass)
        {
            Class = javaClass;
        }

        internal JavaClass Class { get; }

        public string Name => Class.Name;

        public JniObjectReference PeerReference => new JniObjectReference(JavaVm.Register(Class.ClassObject), JniObjectReferenceType.Global);
    }

    public class JniPeerMembers
    {
        private JniType _type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : this(jniPeerTypeName, managedPeerType, false)
        {
        }

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        /// <summary>Looked up on first use; a class that no stand-in has throws ClassNotFoundException here.</summary>
        public JniType JniPeerType => _type ??= new JniType(JavaVm.FindClass(JniPeerTypeName));

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniInstanceFields InstanceFields { get; }

        public JniStaticFields StaticFields { get; }

        internal static unsafe object[] Decode(string signature, JniArgumentValue* parameters)
        {
            var types = JniSignature.Parameters(signature);
            var values = new object[types.Count];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = JniSignature.Decode(types[i], parameters[i]._j);
            }
            return values;
        }
    }

    public sealed class JniInstanceMethods
    {
        private readonly JniPeerMembers _members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            _members = members;
        }

        public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            var javaClass = declaringType == _members.ManagedPeerType ? _members.JniPeerType.Class : JavaVm.ClassOf(declaringType);
            var instance = new JavaInstance(javaClass);
            return new JniObjectReference(JavaVm.Register(instance), JniObjectReferenceType.Local);
        }

        public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaVm.RunConstructor(JavaVm.Get(self.PeerReference.Handle), constructorSignature, JniPeerMembers.Decode(constructorSignature, parameters));
        }

        private unsafe object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters, bool? isVirtual)
        {
            var instance = JavaVm.Get(self.PeerReference.Handle);
            var args = JniPeerMembers.Decode(JniSignature.Of(encodedMember), parameters);
            // A managed subclass reaching its bound base runs the Java class's own method, as a
            // nonvirtual call does; abstract members always dispatch on the object.
            var dispatch = isVirtual ?? self.GetType() == _members.ManagedPeerType;
            return JavaVm.Invoke(instance, dispatch ? instance?.Class : _members.JniPeerType.Class, encodedMember, args, dispatch);
        }

        /// <summary>
        /// This class offers only the return types that the bindings use, and nonvirtual calls only
        /// for boolean. The library's JniInstanceMethods has virtual, abstract and nonvirtual calls
        /// for every JNI result type, so a binding that needs another one will not compile against
        /// this stub.
        /// </summary>
        public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters, null);
        public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters, null);
        public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, self, parameters, null));
        public unsafe long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64(Call(encodedMember, self, parameters, null));
        public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniSignature.Reference(Call(encodedMember, self, parameters, null));

        public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters, true);
        public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters, true);
        public unsafe char InvokeAbstractCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (char)Call(encodedMember, self, parameters, true);
        public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, self, parameters, true));
        public unsafe long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64(Call(encodedMember, self, parameters, true));
        public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniSignature.Reference(Call(encodedMember, self, parameters, true));

        public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters, false);
    }

    public sealed class JniStaticMethods
    {
        private readonly JniPeerMembers _members;

        internal JniStaticMethods(JniPeerMembers members)
        {
            _members = members;
        }

        private unsafe object Call(string encodedMember, JniArgumentValue* parameters)
        {
            var javaClass = _members.JniPeerType.Class;
            return JavaVm.InvokeStatic(javaClass, encodedMember, JniPeerMembers.Decode(JniSignature.Of(encodedMember), parameters));
        }

        /// <summary>
        /// Static calls here cover only void, boolean, int and object results, which is a subset of
        /// what the library's JniStaticMethods offers.
        /// </summary>
        public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Call(encodedMember, parameters);
        public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)Call(encodedMember, parameters);
        public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, parameters));
        public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => JniSignature.Reference(Call(encodedMember, parameters));
    }

    public sealed class JniStaticFields
    {
        private readonly JniPeerMembers _members;

        internal JniStaticFields(JniPeerMembers members)
        {
            _members = members;
        }

        /// <summary>
        /// Only object and int static fields can be read here, and none can be set. The library's
        /// JniStaticFields reads and writes every JNI type.
        /// </summary>
        public JniObjectReference GetObjectValue(string encodedField) => JniSignature.Reference(_members.JniPeerType.Class.GetStaticField(encodedField));

        public int GetInt32Value(string encodedField) => Convert.ToInt32(_members.JniPeerType.Class.GetStaticField(encodedField));
    }

    public sealed class JniInstanceFields
    {
        private readonly JniPeerMembers _members;

        internal JniInstanceFields(JniPeerMembers members)
        {
            _members = members;
        }

        /// <summary>
        /// This stub accepts any field name and keeps the value on the object. A field that was
        /// never set reads as null, or as 0 through GetInt32Value. JNI on a device instead throws
        /// NoSuchFieldError for a field that the class does not declare.
        /// </summary>
        private object Get(string encodedField, IJavaPeerable self)
        {
            var instance = JavaVm.Get(self.PeerReference.Handle);
            _ = _members.JniPeerType;
            return instance.Fields.TryGetValue(encodedField, out var value) ? value : null;
        }

        private void Set(string encodedField, IJavaPeerable self, object value)
        {
            var instance = JavaVm.Get(self.PeerReference.Handle);
            _ = _members.JniPeerType;
            instance.Fields[encodedField] = value;
        }

        public JniObjectReference GetObjectValue(string encodedField, IJavaPeerable self) => JniSignature.Reference(Get(encodedField, self));

        public int GetInt32Value(string encodedField, IJavaPeerable self) => Convert.ToInt32(Get(encodedField, self) ?? 0);

        public void SetValue(string encodedField, IJavaPeerable self, JniObjectReference value) => Set(encodedField, self, JavaVm.Get(value.Handle));

        public void SetValue(string encodedField, IJavaPeerable self, int value) => Set(encodedField, self, value);

        public void SetValue(string encodedField, IJavaPeerable self, bool value) => Set(encodedField, self, value);
    }

    /// <summary>Reads JNI signatures and converts values between them and managed values.</summary>
    internal static class JniSignature
    {
        /// <summary>The signature part of "name.(args)ret", or the string itself for "(args)ret".</summary>
        internal static string Of(string encodedMember)
        {
            var paren = encodedMember.IndexOf('(');
            return paren < 0 ? encodedMember.Substring(encodedMember.IndexOf('.') + 1) : encodedMember.Substring(paren);
        }

        internal static List<string> Parameters(string signature)
        {
            var list = new List<string>();
            var i = signature.IndexOf('(') + 1;
            while (i > 0 && i < signature.Length && signature[i] != ')')
            {
                var start = i;
                while (signature[i] == '[')
                {
                    i++;
                }
                if (signature[i] == 'L')
                {
                    i = signature.IndexOf(';', i);
                }
                i++;
                list.Add(signature.Substring(start, i - start));
            }
            return list;
        }

        internal static object Decode(string type, long raw)
        {
            var value = new JniArgumentValue(raw);
            switch (type[0])
            {
                case 'Z': return value._z;
                case 'B': return value._b;
                case 'C': return value._c;
                case 'S': return value._s;
                case 'I': return value._i;
                case 'J': return value._j;
                case 'F': return value._f;
                case 'D': return value._d;
                default: return JavaVm.Get(value._l);
            }
        }

        internal static JniObjectReference Reference(object value)
        {
            return new JniObjectReference(JavaVm.Register(JavaVm.InstanceOf(value)), JniObjectReferenceType.Local);
        }
    }
}

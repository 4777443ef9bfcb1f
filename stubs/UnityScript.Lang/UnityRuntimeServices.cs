// Working replacement for the UnityScript/Boo runtime: UnityScript.Lang.UnityRuntimeServices, the
// late-bound property reads and method calls that compiled UnityScript emits for untyped values.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name) => Reflect.GetMember(target, name);

        // scriptBaseType (MonoBehaviour in compiled code) is not needed to find or call the method.
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            if (target == null) throw new NullReferenceException($"Cannot call method '{name}' on null.");
            args ??= System.Array.Empty<object>();
            MethodInfo m = null;
            object[] converted = null;
            if (target is Type type) m = Reflect.Bind(Reflect.Methods(type, name, true), args, out converted);
            if (m == null) m = Reflect.Bind(Reflect.Methods(target.GetType(), name, false), args, out converted);
            if (m == null) throw new MissingMethodException($"No method '{name}' taking {args.Length} argument(s) of these types on '{(target as Type ?? target.GetType()).FullName}'.");
            return Reflect.Call(m, target, converted);
        }
    }
}

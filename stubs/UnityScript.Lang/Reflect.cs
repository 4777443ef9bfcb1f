// Working replacement for the UnityScript/Boo runtime: the shared reflection helpers behind
// Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang.UnityRuntimeServices (member lookup by name,
// overload binding, indexing). Internal only.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    internal static class Reflect
    {
        private static readonly ConcurrentDictionary<(Type, string, bool), MemberInfo> members = new ConcurrentDictionary<(Type, string, bool), MemberInfo>();
        private static readonly ConcurrentDictionary<(Type, string, bool), MethodInfo[]> methods = new ConcurrentDictionary<(Type, string, bool), MethodInfo[]>();

        // The hierarchy is walked one level at a time (instead of FlattenHierarchy) so that private members
        // of base types are found too, and members hidden with `new` resolve to the most derived one.
        private static BindingFlags Level(bool staticOnly) =>
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly | (staticOnly ? 0 : BindingFlags.Instance);

        private static MemberInfo FindMember(Type type, string name, bool staticOnly) => members.GetOrAdd((type, name, staticOnly), key =>
        {
            for (Type t = key.Item1; t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(key.Item2, Level(key.Item3));
                if (field != null) return field;
                foreach (PropertyInfo p in t.GetProperties(Level(key.Item3)))
                    if (p.Name == key.Item2 && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        });

        // Field or property `name` of target; when target is a Type, its static member first.
        internal static MemberInfo Member(object target, string name, out object instance)
        {
            if (target == null) throw new NullReferenceException($"Cannot access member '{name}' of null.");
            instance = null;
            MemberInfo m = target is Type t ? FindMember(t, name, true) : null;
            if (m != null) return m;
            m = FindMember(target.GetType(), name, false) ?? throw new MissingMemberException(target.GetType().FullName, name);
            bool isStatic = m is FieldInfo f ? f.IsStatic : (((PropertyInfo)m).GetMethod ?? ((PropertyInfo)m).SetMethod).IsStatic;
            instance = isStatic ? null : target;
            return m;
        }

        internal static object GetMember(object target, string name)
        {
            MemberInfo m = Member(target, name, out object instance);
            if (m is FieldInfo f) return f.GetValue(instance);
            MethodInfo getter = ((PropertyInfo)m).GetGetMethod(true) ?? throw new MissingMemberException($"Property '{name}' has no getter.");
            return Call(getter, instance, System.Array.Empty<object>());
        }

        internal static void SetMember(object target, string name, object value)
        {
            MemberInfo m = Member(target, name, out object instance);
            if (m is FieldInfo f) { f.SetValue(instance, RuntimeServices.Coerce(value, f.FieldType)); return; }
            PropertyInfo p = (PropertyInfo)m;
            MethodInfo setter = p.GetSetMethod(true) ?? throw new MissingMemberException($"Property '{name}' has no setter.");
            Call(setter, instance, new[] { RuntimeServices.Coerce(value, p.PropertyType) });
        }

        // Methods named `name` declared on type or its bases (static ones only if staticOnly), most derived first.
        internal static MethodInfo[] Methods(Type type, string name, bool staticOnly) => methods.GetOrAdd((type, name, staticOnly), key =>
        {
            var found = new List<MethodInfo>();
            for (Type t = key.Item1; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Level(key.Item3)))
                    if (m.Name == key.Item2 && !m.IsGenericMethodDefinition) found.Add(m);
            return found.ToArray();
        });

        private static MethodInfo[] Indexers(Type type, bool setter) => methods.GetOrAdd((type, setter ? "[]=" : "[]", false), key =>
        {
            var found = new List<MethodInfo>();
            foreach (PropertyInfo p in key.Item1.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                MethodInfo m = setter ? p.SetMethod : p.GetMethod;
                if (m != null && p.GetIndexParameters().Length > 0) found.Add(m);
            }
            return found.ToArray();
        });

        // Picks the candidate whose parameters fit args best (exact type > assignable > Coerce), converting args.
        internal static MethodInfo Bind(IEnumerable<MethodInfo> candidates, object[] args, out object[] converted)
        {
            MethodInfo best = null;
            converted = null;
            int bestScore = -1;
            foreach (MethodInfo m in candidates)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != args.Length) continue;
                var conv = new object[args.Length];
                int score = 0;
                for (int i = 0; i < ps.Length && score >= 0; i++)
                {
                    Type pt = ps[i].ParameterType;
                    object a = args[i];
                    conv[i] = a;
                    if (pt.IsByRef) score = -1;
                    else if (a == null) score = (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) ? score + 2 : -1;
                    else if (a.GetType() == pt) score += 2;
                    else if (pt.IsInstanceOfType(a)) score += 1;
                    else if (!RuntimeServices.TryCoerce(a, pt, out conv[i])) score = -1;
                }
                if (score > bestScore) { best = m; bestScore = score; converted = conv; }
            }
            return best;
        }

        internal static object Call(MethodInfo m, object instance, object[] args) =>
            m.Invoke(m.IsStatic ? null : instance, BindingFlags.DoNotWrapExceptions, null, args, null);

        private static int[] Ints(object[] index)
        {
            var result = new int[index.Length];
            for (int i = 0; i < index.Length; i++) result[i] = RuntimeServices.UnboxInt32(index[i]);
            return result;
        }

        internal static object GetIndex(object container, object[] index)
        {
            if (container == null) throw new NullReferenceException("Cannot index null.");
            if (container is System.Array array) return array.GetValue(Ints(index));
            MethodInfo getter = Bind(Indexers(container.GetType(), false), index, out object[] args);
            if (getter != null) return Call(getter, container, args);
            if (container is IList list && index.Length == 1) return list[RuntimeServices.UnboxInt32(index[0])];
            throw new InvalidOperationException($"Type '{container.GetType().FullName}' cannot be indexed with {index.Length} argument(s).");
        }

        internal static void SetIndex(object container, object[] index, object value)
        {
            if (container == null) throw new NullReferenceException("Cannot index null.");
            if (container is System.Array array)
            {
                array.SetValue(RuntimeServices.Coerce(value, array.GetType().GetElementType()), Ints(index));
                return;
            }
            var all = new object[index.Length + 1];
            index.CopyTo(all, 0);
            all[index.Length] = value;
            MethodInfo setter = Bind(Indexers(container.GetType(), true), all, out object[] args);
            if (setter != null) { Call(setter, container, args); return; }
            if (container is IList list && index.Length == 1) { list[RuntimeServices.UnboxInt32(index[0])] = value; return; }
            throw new InvalidOperationException($"Type '{container.GetType().FullName}' cannot be index-assigned with {index.Length} argument(s).");
        }
    }
}

/*
 * Reflection access to the forms' non-public members, plus the assembly setting that runs tests
 * one at a time. Tests share the registry, temporary files, Console streams and the shared-memory
 * name, so they run serially. Get and Set resolve a field or property by walking base types; Call
 * looks a method up on the object's own type, or on o itself when o is a Type.
 */
using System;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BendShape.Tests
{
    /// <summary>Reaches the forms' private handlers and controls, as the designer wires them.</summary>
    internal static class Priv
    {
        /// <summary>
        /// Instance and static members of any visibility.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static MemberInfo Find(Type t, string name)
        {
            // A base class's private members are returned only by that base type's GetMember, so
            // the search walks up; the first match by name wins.
            for (; t != null; t = t.BaseType)
            {
                var m = t.GetMember(name, All);
                if (m.Length > 0) return m[0];
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            var t = o as Type ?? o.GetType();
            // A Type argument means a static method, which is invoked with a null target.
            try { return t.GetMethod(name, All).Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object o, string name)
        {
            var m = Find(o.GetType(), name);
            return (T)(m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o));
        }

        public static void Set(object o, string name, object v)
        {
            var m = Find(o.GetType(), name);
            if (m is FieldInfo f) f.SetValue(o, v); else ((PropertyInfo)m).SetValue(o, v);
        }
    }
}

/*
 * Looks up a field or method by name on an object's runtime type, then on each base type in turn,
 * so tests can read a form's private controls and invoke its private handlers directly.
 */
using System;
using System.Reflection;

namespace BRARITIA.Tests
{
    /// <summary>
    /// Reaches a form's private fields and handlers, as the tests drive the program's own code.
    /// </summary>
    internal static class Reach
    {
        /// <summary>
        /// DeclaredOnly limits each lookup to the members of one type, so private members of a base
        /// class are found only by the BaseType walks below.
        /// </summary>
        private const BindingFlags Own = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Own);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static void Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Own);
                if (m == null)
                    continue;
                try { m.Invoke(o, args); }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
                return;
            }
            throw new MissingMethodException(name);
        }
    }
}

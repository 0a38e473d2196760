/*
 * Reflection and string helpers written as extension methods: one creates an instance of each
 * concrete public subclass found in an assembly, and the others test types for public constructors
 * and strings for content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Syrevex.Utilities
{
    public static class Extensions
    {
        // http://stackoverflow.com/questions/4784070/find-all-classes-in-a-project-that-are-subclasses-of-a-given-class-and-output
        public static IList<T> CreateInstancesOfSubclass<T>(this Assembly Assem)
        {
            var result = new List<T>();

            Assem.GetTypes()
                .Where(x => x.IsPublic && !x.IsAbstract && x.IsSubclassOf(typeof(T)) && x.HasDefaultConstructor())
                .ToList().ForEach(x => result.Add((T)Activator.CreateInstance(x)));

            return result;
        }

        public static bool HasDefaultConstructor(this Type t)
        {
            return t.GetConstructors().Any(x => x.GetParameters().Length == 0);
        }

        public static bool HasConstructor(this Type t, params Type[] Arguments)
        {
            return t.GetConstructor(Arguments) != null;
        }

        public static bool IsSet(this string Str)
        {
            return !string.IsNullOrEmpty(Str);
        }

        public static bool IsNullOrEmpty(this string Str)
        {
            return string.IsNullOrEmpty(Str);
        }
    }
}

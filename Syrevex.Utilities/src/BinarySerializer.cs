/*
 * Converts objects to and from the binary formatter's format, either through a file or a byte
 * array. The writing methods create a fresh BinaryFormatter on each call. The reading methods also
 * apply the static Binder and, when ResolveWorkingDirectory is set, attach an assembly resolver to
 * the current AppDomain for the duration of the call, detaching it in a finally block. Both
 * settings are static and so shared by every caller in the process.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Runtime.Serialization;

namespace Syrevex.Utilities
{
    public class BinarySerializer
    {
        private static SerializationBinder _Binder = null;
        private static bool _ResolveWorkingDirectory = false;

        /// <summary>
        /// Binder to be used during deserialization; returns null by default.
        /// </summary>
        public static SerializationBinder Binder
        {
            get { return _Binder; }
            set { _Binder = value; }
        }

        /// <summary>
        /// Whether to resolve the assembly of a deserialized object by matching its
        /// simple name against the assemblies already loaded; false by default.
        /// </summary>
        public static bool ResolveWorkingDirectory
        {
            get { return _ResolveWorkingDirectory; }
            set { _ResolveWorkingDirectory = value; }
        }

        static ResolveEventHandler WorkingDirectoryResolver = (sender, args) =>
        {
            Assembly Result = null;
            string NameStr = args.Name.Split(',')[0];
            foreach (Assembly Loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (NameStr == Loaded.FullName.Split(',')[0])
                {
                    Result = Loaded;
                    break;
                }
            }
            return Result;
        };

        private static void AddResolvers()
        {
            // Adding and removing each read the current flag, so the flag must stay unchanged
            // between a read method's start and end for the handler to be detached again.
            if (ResolveWorkingDirectory)
            {
                //add the working directory assembly resolver
                AppDomain.CurrentDomain.AssemblyResolve += WorkingDirectoryResolver;
            }
        }

        private static void RemoveResolvers()
        {
            if (ResolveWorkingDirectory)
            {
                //remove the working directory assembly resolver
                AppDomain.CurrentDomain.AssemblyResolve -= WorkingDirectoryResolver;
            }
        }

        public static void ToFile(object ToSerialize, string Dest)
        {
            // FileMode.Create overwrites an existing file at Dest.
            using (Stream FileStr = new FileStream(Dest, FileMode.Create))
            {
                IFormatter Formatter = new BinaryFormatter();
                Formatter.Serialize(FileStr, ToSerialize);
            }
        }

        public static byte[] ToBytes(object ToSerialize)
        {
            byte[] Bytes = null;
            using (MemoryStream MemoryStr = new MemoryStream())
            {
                IFormatter Formatter = new BinaryFormatter();
                Formatter.Serialize(MemoryStr, ToSerialize);
                // ToArray copies the written bytes out before the stream is disposed.
                Bytes = MemoryStr.ToArray();
            }
            return Bytes;
        }

        public static T FromFile<T>(string Source)
        {
            T Item = default(T);
            // The resolver is attached before the stream opens so it is in place while Deserialize
            // loads types, and the finally removes it even when opening, reading or the cast to T
            // throws.
            AddResolvers();
            try
            {
                using (Stream FileStr = new FileStream(Source, FileMode.Open, FileAccess.Read))
                {
                    IFormatter Formatter = new BinaryFormatter();
                    Formatter.Binder = Binder;
                    // The cast throws InvalidCastException if the stored object is not a T.
                    Item = (T)Formatter.Deserialize(FileStr);
                }
            }
            finally
            {
                RemoveResolvers();
            }
            return Item;
        }

        public static T FromBytes<T>(byte[] Bytes)
        {
            T Item = default(T);
            // Same resolver handling as FromFile, so a failure while reading the array still
            // detaches the handler.
            AddResolvers();
            try
            {
                using (MemoryStream MemoryStr = new MemoryStream(Bytes))
                {
                    IFormatter Formatter = new BinaryFormatter();
                    Formatter.Binder = Binder;
                    Item = (T)Formatter.Deserialize(MemoryStr);
                }
            }
            finally
            {
                RemoveResolvers();
            }
            return Item;
        }
    }
}

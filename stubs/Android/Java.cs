// Stand-in for the Java runtime types of Mono.Android (Java.Lang, Java.IO, Java.Interop; no JVM here).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        /// <summary>
        /// Always IntPtr.Zero because no Java peer exists, while in Mono.Android Handle refers to
        /// the object's JNI peer.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>A Java class object standing for a .NET type.</summary>
    public sealed class Class : Object
    {
        Class(Type type) { Type = type; }
        public Type Type { get; }
        public static Class FromType(Type type) => new Class(type);
    }

    public static class JavaSystem
    {
        public static void Exit(int status) => Device.Exit(status);
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute { public ExportAttribute(string name = null) { Name = name; } public string Name { get; } }
}

namespace Java.IO
{
    /// <summary>A path on the real file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }
        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdirs() { if (Exists()) return false; System.IO.Directory.CreateDirectory(Path); return true; }
        public override string ToString() => Path;
    }
}

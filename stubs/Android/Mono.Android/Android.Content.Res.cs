// Stands in for Mono.Android's Android.Content.Res (Resources with the system configuration, AssetManager) and
// Java.IO.FileDescriptor. Assets are the files of the app's Assets folder; resource ids are those of the app's
// generated Resource class.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Util;

namespace Android.Content.Res
{
    public class Configuration
    {
        /// <summary>The user's font size setting (1.0 = normal).</summary>
        public float FontScale { get; internal set; } = 1.0f;
    }

    public class Resources
    {
        private static readonly Resources s_System = new Resources(null);

        private readonly Assembly _AppAssembly;

        internal Resources(Assembly u_AppAssembly) => _AppAssembly = u_AppAssembly;

        /// <summary>The system's resources and configuration.</summary>
        public static Resources System => s_System;

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>The stand-in phone's screen: 1080 x 1920 pixels at density 3.</summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3.0f };

        /// <summary>The id of the named resource of the given type (e.g. "drawable"), from the app's Resource class; 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            Type lc_Resource = _AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
            Type lc_Kind = lc_Resource?.GetNestedTypes().FirstOrDefault(t => string.Equals(t.Name, defType, StringComparison.OrdinalIgnoreCase));
            FieldInfo lc_Field = lc_Kind?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return lc_Field != null ? Convert.ToInt32(lc_Field.GetValue(null)) : 0;
        }

        /// <summary>The drawable of a resource id: a bitmap of the resource's image file.</summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) =>
            new Android.Graphics.Drawables.BitmapDrawable(this, Android.Graphics.Bitmap.FromFile(GetResourceFile(id)));

        /// <summary>The resource's name (the field of the app's Resource class holding the id) and its type.</summary>
        internal (string Name, string Type) GetResourceName(int u_Id)
        {
            Type lc_Resource = _AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
            foreach (Type lc_Kind in lc_Resource?.GetNestedTypes() ?? Type.EmptyTypes)
                foreach (FieldInfo lc_Field in lc_Kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (lc_Field.FieldType == typeof(int) && (int)lc_Field.GetValue(null) == u_Id)
                        return (lc_Field.Name, lc_Kind.Name.ToLowerInvariant());
            throw new NotFoundException("Resource ID #0x" + u_Id.ToString("x"));
        }

        /// <summary>The file of a resource under the app's Resources folder (e.g. Resources/drawable/name.png).</summary>
        internal string GetResourceFile(int u_Id)
        {
            (string lc_Name, string lc_Type) = GetResourceName(u_Id);
            string lc_Folder = Path.Combine(Path.GetDirectoryName(_AppAssembly.Location), "Resources", lc_Type);
            string lc_File = Directory.Exists(lc_Folder) ? Directory.GetFiles(lc_Folder, lc_Name + ".*").FirstOrDefault() : null;
            return lc_File ?? throw new NotFoundException("Resource ID #0x" + u_Id.ToString("x") + " has no file");
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>The app's assets: the files of its Assets folder.</summary>
    public class AssetManager
    {
        private readonly string _Root;

        internal AssetManager(string u_Root) => _Root = u_Root;

        public Stream Open(string fileName) => File.OpenRead(GetPath(fileName));

        public AssetFileDescriptor OpenFd(string fileName)
        {
            string lc_Path = GetPath(fileName);
            return new AssetFileDescriptor(new Java.IO.FileDescriptor(lc_Path), 0, new FileInfo(lc_Path).Length);
        }

        private string GetPath(string u_FileName)
        {
            string lc_Path = Path.Combine(_Root, u_FileName);
            if (!File.Exists(lc_Path))
                throw new Java.IO.FileNotFoundException(u_FileName);
            return lc_Path;
        }
    }

    public class AssetFileDescriptor
    {
        internal AssetFileDescriptor(Java.IO.FileDescriptor u_FileDescriptor, long u_StartOffset, long u_Length)
        {
            FileDescriptor = u_FileDescriptor;
            StartOffset = u_StartOffset;
            Length = u_Length;
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }
        public long StartOffset { get; }
        public long Length { get; }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; internal set; }
        public int HeightPixels { get; internal set; }
        public float Density { get; internal set; }
    }

    public static class Log
    {
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Java.IO
{
    /// <summary>An open file (here: the file's path).</summary>
    public sealed class FileDescriptor
    {
        internal FileDescriptor(string u_Path) => Path = u_Path;

        internal string Path { get; }
    }

    public class FileNotFoundException : global::System.IO.IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}

// Stands in for Xamarin.Essentials.Preferences (Android): the app's shared preferences, kept in an Android-style
// shared_prefs XML file in the app's data folder (under the user's local data folder), so they last between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object s_Lock = new object();
        private static Dictionary<string, XElement> s_Values;
        private static string s_File;

        public static string Get(string key, string defaultValue) =>
            Read(key, "string", e => e.Value, defaultValue);

        public static bool Get(string key, bool defaultValue) =>
            Read(key, "boolean", e => (bool)e.Attribute("value"), defaultValue);

        public static int Get(string key, int defaultValue) =>
            Read(key, "int", e => int.Parse(e.Attribute("value").Value, CultureInfo.InvariantCulture), defaultValue);

        /// <summary>A null string removes the key.</summary>
        public static void Set(string key, string value)
        {
            if (value == null)
                Write(key, null);
            else
                Write(key, new XElement("string", new XAttribute("name", key), value));
        }

        public static void Set(string key, bool value) =>
            Write(key, new XElement("boolean", new XAttribute("name", key), new XAttribute("value", value ? "true" : "false")));

        public static void Set(string key, int value) =>
            Write(key, new XElement("int", new XAttribute("name", key), new XAttribute("value", value.ToString(CultureInfo.InvariantCulture))));

        /// <summary>A value kept as another type can't be read as this one (as on Android).</summary>
        private static T Read<T>(string u_Key, string u_Kind, Func<XElement, T> u_Convert, T u_Default)
        {
            lock (s_Lock)
            {
                Load();
                if (!s_Values.TryGetValue(u_Key, out XElement lc_Element))
                    return u_Default;
                if (lc_Element.Name.LocalName != u_Kind)
                    throw new InvalidCastException("Preference '" + u_Key + "' is a " + lc_Element.Name.LocalName + ", not a " + u_Kind + ".");
                return u_Convert(lc_Element);
            }
        }

        private static void Write(string u_Key, XElement u_Element)
        {
            lock (s_Lock)
            {
                Load();
                if (u_Element == null)
                    s_Values.Remove(u_Key);
                else
                    s_Values[u_Key] = u_Element;
                Directory.CreateDirectory(Path.GetDirectoryName(s_File));
                // Each Set rewrites the whole file at once, through a temp file and a move,
                // whereas Xamarin.Essentials commits with Apply, which writes to disk in the
                // background.
                string lc_Temp = s_File + ".tmp";
                using (XmlWriter lc_Writer = XmlWriter.Create(lc_Temp, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XElement("map", s_Values.Values)).Save(lc_Writer);
                if (File.Exists(s_File))
                    File.Delete(s_File);
                File.Move(lc_Temp, s_File);
            }
        }

        private static void Load()
        {
            if (s_Values != null)
                return;
            s_File = Path.Combine(Platform.AppContext.ApplicationInfo.DataDir, "shared_prefs", Platform.AppContext.PackageName + ".xamarinessentials.xml");
            s_Values = File.Exists(s_File)
                ? XDocument.Load(s_File).Root.Elements().ToDictionary(e => (string)e.Attribute("name"))
                : new Dictionary<string, XElement>();
        }
    }
}

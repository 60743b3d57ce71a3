/*
 * Resolves a file name to a path in the app's personal folder. On first use it seeds that path by
 * copying the bundled database asset, so callers always get the path back after the copy step.
 */
using System;
using System.IO;

namespace IXVOTRO.Droid.Database
{ 
    public class FileAccessHelper
    {
        public static string GetLocalFilePath(string filename)
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var fullfilename = System.IO.Path.Combine(path, filename);

            CopyDatabaseIfNotExists(fullfilename);

            return fullfilename;
        }

        static void CopyDatabaseIfNotExists(string dbPath)
        {
            // An existing file is never overwritten, so data written on earlier runs survives.
            if (!File.Exists(dbPath))
            {
                // The asset opened here is always IXVOTRO.db3, whatever name the destination path
                // carries.
                using (var br = new BinaryReader(Android.App.Application.Context.Assets.Open("IXVOTRO.db3")))
                {
                    using (var bw = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
                    {
                        byte[] buffer = new byte[2048];
                        int length = 0;
                        // Copies in 2048-byte chunks until Read returns 0 at the end of the asset.
                        while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            bw.Write(buffer, 0, length);
                        }
                    }
                }
            }
        }
    }
}

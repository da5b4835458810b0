// Stand-in for the lzip zip plugin: decompress_File unpacks a zip archive with System.IO.Compression.
using System.IO;
using System.IO.Compression;

#pragma warning disable CS8981
public class lzip
{
    // Returns 1 on success, -1 when the archive is missing, -2 when it cannot be unpacked; progress[0] gets the entry count.
    public static int decompress_File(string zipArchive, string outPath, int[] progress, byte[] fileBuffer, ulong[] proc, string password)
    {
        if (!File.Exists(zipArchive))
        {
            return -1;
        }
        try
        {
            Directory.CreateDirectory(outPath);
            using (ZipArchive zip = ZipFile.OpenRead(zipArchive))
            {
                zip.ExtractToDirectory(outPath, true);
                if (progress != null && progress.Length > 0)
                {
                    progress[0] = zip.Entries.Count;
                }
            }
            return 1;
        }
        catch (System.Exception)
        {
            return -2;
        }
    }
}

// Stand-in for the maker's utility library (not to be had): ZipHelper over SharpZipLib.
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace VeltaRio.Utilities.ZipHelper
{
    public class ZipHelper
    {
        /// <summary>
        /// Writes the files into a new zip, each under its full path or only its name.
        /// </summary>
        public void ZipFiles(string zipPath, FileInfo[] files, bool includePath, bool overwrite)
        {
            using (ZipOutputStream zip = new ZipOutputStream(new FileStream(zipPath, overwrite ? FileMode.Create : FileMode.CreateNew)))
            {
                foreach (FileInfo file in files)
                {
                    zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(includePath ? file.FullName : file.Name)));
                    using (FileStream input = file.OpenRead())
                        input.CopyTo(zip);
                    zip.CloseEntry();
                }
            }
        }
    }
}

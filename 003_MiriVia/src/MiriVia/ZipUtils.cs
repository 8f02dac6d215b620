using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Collections.Generic;

/// <summary>
/// Summary description for Zips compression utilities
/// </summary>
namespace MiriVia
{
    public class ZipUtils
    {
        #region [ Zips ]
        /// <summary>
        /// Creates the archive.
        /// </summary>
        /// <param name='outPathname'>Out pathname.</param>
        /// <param name='folderNames'>Folder names.</param>
        /// <param name='replacefoldername'>Names replacing the folder names in the archive.</param>
        public static void CreateArchive(string outPathname, List<string> folderNames, List<string> replacefoldername )
        {

            // Depending on the directory this could be very large and would require more attention
            // in a commercial package.

            IEntryFactory nameFactory = new ZipEntryFactory();

            FileStream fileWriter = File.Create(outPathname);
            ZipOutputStream zipStream = new ZipOutputStream(fileWriter);
            // Level 3 trades some compression for speed; valid levels run from 0 to 9.
            zipStream.SetLevel(3);
            // Closing the zip stream also closes the underlying file stream.
            zipStream.IsStreamOwner = true;

            // The archive is closed even when a folder fails partway, so the file is not left locked.
            try
            {
                for (int i = 0; i < folderNames.Count; ++i)
                {
                    string folderpath = folderNames[i];
                    string replacefoldername_ = "";
                      // A folder with no matching replacement name keeps its own name in the archive.
                      if (i < replacefoldername.Count)
                          replacefoldername_ = replacefoldername[i];
                    CompressFolder(folderpath, zipStream, nameFactory,"", replacefoldername_);
                }
            }
            finally
            {
                zipStream.Close();
            }
        }

        /// <summary>
        /// Compresses the folder.
        /// </summary>
        /// <param name='path'>Path.</param>
        /// <param name='zipStream'>Zip stream.</param>
        /// <param name='factory'>Entry factory.</param>
        static void CompressFolder(string path, ZipOutputStream zipStream, IEntryFactory factory, string parent_folder = "", string replace_name_folder= "")
        {

            string[] files = Directory.GetFiles(path);
            DirectoryInfo folder_info = new DirectoryInfo(path);
            // Only the top-level folder can be renamed; recursive calls pass no replacement, so
            // subfolders keep their own names.
            string foldername = string.Format("{0}{1}",parent_folder ,string.IsNullOrEmpty(replace_name_folder) ? folder_info.Name : replace_name_folder);
            zipStream.PutNextEntry(factory.MakeDirectoryEntry(foldername));
            // The slash is added after the directory entry is written, so file and subfolder names
            // nest under it, e.g. "maps/level1.bin".
            foldername+="/";
            zipStream.CloseEntry();
            foreach (string filename in files)
            {

                FileInfo fi = new FileInfo(filename);

                string entryName = foldername + fi.Name;
                // CleanName turns backslashes into forward slashes and drops any drive or leading
                // slash, as zip entry names require.
                entryName = ZipEntry.CleanName(entryName);
                ZipEntry newEntry = factory.MakeFileEntry(entryName);

                newEntry.DateTime = fi.LastWriteTime;
                // Setting Size up front records the length in the entry header before the data is
                // written.
                newEntry.Size = fi.Length;

                zipStream.PutNextEntry(newEntry);
                byte[] buffer = new byte[4096];
                using (FileStream streamReader = File.OpenRead(filename))
                {
                    StreamUtils.Copy(streamReader, zipStream, buffer);
                }

                zipStream.CloseEntry();
            }

            // Calls the folder recursively.
            string[] directories = Directory.GetDirectories(path);
            foreach (string directory in directories)
            {
                // Subfolders get the parent's path with its trailing slash as their prefix, so the
                // nesting matches the disk layout.
                CompressFolder(directory, zipStream, factory,foldername);
            }
        }
		#endregion
    }

}

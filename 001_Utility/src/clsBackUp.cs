/*
 * Backs up a data folder into a zip archive and restores one, reporting results as strings. The
 * result is empty on success, otherwise a fixed message or the caught exception's message, with
 * exceptions logged. Backup copies chosen subfolders to a temporary folder, zips it and deletes
 * it. Restore first checks that no entry extracts outside the scratch or destination folder, and
 * test-extracts into the scratch folder to check its top-level folders. It then moves the existing
 * data and cases folders aside around the real extraction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Utility
{
    /// <summary>
    /// 备份清理类
    /// </summary>
    public class clsBackUp
    {
        // 还原时的临时目录：Windows 上是 C:\CPCTEMP，其他系统在临时目录下
        private static readonly string CpcTemp = Path.DirectorySeparatorChar == '\\' ? "C:\\CPCTEMP" : Path.Combine(Path.GetTempPath(), "CPCTEMP");
        public static string backUpData(string SourcPath, string DescPath, string TempPath)
        {
            try
            {
                System.IO.Directory.CreateDirectory(TempPath);
                // flag false skips files directly under SourcPath and copies only subfolders not
                // excluded by Copy's name list; for SourcPath holding a.txt and data\x.db,
                // TempPath gets only data\x.db.
                Copy(SourcPath, TempPath, true, false);
                bool zipped = false;
                using (ZipClass zip = new ZipClass())
                {
                    zipped = zip.ZipPath(TempPath, DescPath);
                }
                // Clearing read-only flags first lets the recursive Directory.Delete remove files
                // copied from read-only sources.
                RemoveReadonlyAttribute(new DirectoryInfo(TempPath));
                Directory.Delete(TempPath, true);
                if (zipped == true) return "";
                else
                {
                    // On failure the archive path is deleted so no file is left at DescPath;
                    // File.Delete does nothing when the file does not exist.
                    System.IO.File.Delete(DescPath);
                    return "备份数据失败";
                }
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Replaces all attributes with Normal, not only the read-only flag, for the folder, its
        /// files and, through recursion, every subfolder.
        /// </summary>
        public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            // 把当前目录下载文件的只读属性去掉;
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) dirInfo.Attributes = FileAttributes.Normal;
            //递归去掉目录中文件的只读属性.
            FileInfo[] fileInfo = dirInfo.GetFiles();
            foreach (FileInfo fiTemp in fileInfo)
            {
                if ((fiTemp.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) fiTemp.Attributes = FileAttributes.Normal;
            }
            //同样的方法遍历目录.
            DirectoryInfo[] subDirInfo = dirInfo.GetDirectories();
            foreach (DirectoryInfo diTemp in subDirInfo) RemoveReadonlyAttribute(diTemp);
        }


        public static string restoreData(string DescPath, string SourcPath)
        {
            try
            {
                bool unzipped = false;
                using (ZipClass zip = new ZipClass())
                {
                    // Both roots are checked before anything is extracted; a single entry such as
                    // "../x" resolves outside the root and rejects the archive.
                    if (!EntriesStayInside(SourcPath, CpcTemp) || !EntriesStayInside(SourcPath, DescPath))
                    {
                        return "选择的文件不是CPC备份文件！";
                    }
                    if (Directory.Exists(CpcTemp) == false)
                    {
                        Directory.CreateDirectory(CpcTemp);
                    }
                    else
                    {
                        Directory.Delete(CpcTemp, true);
                        Directory.CreateDirectory(CpcTemp);

                    }
                    // This first extraction only probes the archive's layout; its result is
                    // overwritten below.
                    unzipped = zip.UnZip(SourcPath, CpcTemp + Path.DirectorySeparatorChar);
                    DirectoryInfo tempDirectory = new DirectoryInfo(CpcTemp);
                    // Exactly two top-level folders are required, and each name must occur within
                    // the list string, compared case-sensitively.
                    if (tempDirectory.GetDirectories().Length != 2)
                    {
                        return "选择的文件不是CPC备份文件！";
                    }
                    string fileDirList = "data,cases,Tools";
                    foreach (DirectoryInfo directory in tempDirectory.GetDirectories())
                    {
                        if (fileDirList.IndexOf(directory.Name) < 0)
                            return "选择的文件不是CPC备份文件！";
                    }

                    DirectoryInfo descDirectory = new DirectoryInfo(DescPath);
                    // Only the existing data and cases folders make way for the real extraction;
                    // other folders under DescPath are left in place. They are moved aside first and
                    // removed only once the extraction succeeded, else they are put back.
                    List<string> oldDirs = new List<string>();
                    unzipped = false;
                    try
                    {
                        foreach (DirectoryInfo directory in descDirectory.GetDirectories())
                        {
                            // Compared case-insensitively, so a folder named "Data" is moved aside
                            // too.
                            if (directory.Name.ToLower().Equals("data") || directory.Name.ToLower().Equals("cases"))
                            {
                                string oldDir = directory.FullName;
                                // data becomes data.old; oldDirs keeps the original path for the
                                // finally block.
                                directory.MoveTo(oldDir + ".old");
                                oldDirs.Add(oldDir);
                            }
                        }

                        unzipped = zip.UnZip(SourcPath, DescPath);
                    }
                    finally
                    {
                        foreach (string oldDir in oldDirs)
                        {
                            // On success the .old folder is dropped; on failure or an exception
                            // any partly extracted folder is deleted and the .old folder moved
                            // back under its original name.
                            if (unzipped) Directory.Delete(oldDir + ".old", true);
                            else
                            {
                                if (Directory.Exists(oldDir)) Directory.Delete(oldDir, true);
                                Directory.Move(oldDir + ".old", oldDir);
                            }
                        }
                    }
                    // An exception above skips this and leaves CpcTemp behind; the next restore
                    // deletes and recreates it before extracting.
                    Directory.Delete(CpcTemp, true);

                }
                if (unzipped == true)
                {
                    return "";
                }
                else
                {
                    return "还原数据失败";
                }
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------", ex);
                return ex.Message;
            }
        }

        private static bool EntriesStayInside(string zipPath, string baseDir)
        {
            // Adding the trailing separator keeps a sibling such as CPCTEMP2 from passing the
            // prefix test for CPCTEMP.
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            using (ZipFile zipFile = ZipFile.Read(zipPath))
            {
                foreach (ZipEntry entry in zipFile)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FileName));
                    // Compared ordinally and ignoring case against the fully resolved target path.
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        return false;
                }
            }
            return true;
        }

        public static void Copy(string SourcePath, string DestinationPath, bool Overwrite, bool flag)
        {
            // Paths are trimmed and no filters are passed, so every subfolder, and every file
            // where flag allows, is considered.
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()),
            null, null, Overwrite, flag);
        }

        public static void Copy(DirectoryInfo SourceDirectory,
                        DirectoryInfo DestinationDirectory,
                        string SourceDirectoryFilter,
                        string SourceFileFilter,
                        bool Overwrite, bool flag)
        {
            DirectoryInfo[] SourceDirectories;
            FileInfo[] SourceFiles = new FileInfo[] { };
            // Files in this folder are listed only when flag is true; recursive calls always pass
            // true, so only the top-level call made with flag false skips its own files.
            if (flag == true)
            {
                if (SourceFileFilter != null)
                    SourceFiles = SourceDirectory.GetFiles(SourceFileFilter.Trim());
                else
                    SourceFiles = SourceDirectory.GetFiles();
            }

            if (SourceDirectoryFilter != null)
                SourceDirectories = SourceDirectory.GetDirectories(SourceDirectoryFilter.Trim());
            else
                SourceDirectories = SourceDirectory.GetDirectories();

            if (!DestinationDirectory.Exists)
                DestinationDirectory.Create();

            // Skips a folder named like today's short date in the current culture, and, ignoring
            // case, folders named template, temp, validate, tools, config, batchconfig, spzlist or
            // uncommonlib; the same rule applies at every depth.
            foreach (DirectoryInfo SDir in SourceDirectories)
                if (SDir.Name != System.DateTime.Now.ToShortDateString() && SDir.Name.ToLower() != "template" && SDir.Name.ToLower() != "temp" && SDir.Name.ToLower() != "validate" && SDir.Name.ToLower() != "tools"
                    && SDir.Name.ToLower() != "config" && SDir.Name.ToLower() != "batchconfig" && SDir.Name.ToLower() != "spzlist" && SDir.Name.ToLower() != "uncommonlib")
                    Copy(SDir,
                        new DirectoryInfo(DestinationDirectory.FullName + @"\" + SDir.Name),
                        SourceDirectoryFilter,
                        SourceFileFilter,
                        Overwrite, true);

            // With Overwrite false, FileInfo.CopyTo throws IOException when the target file
            // already exists.
            foreach (FileInfo SFile in SourceFiles)
                SFile.CopyTo(DestinationDirectory.FullName + @"\" + SFile.Name, Overwrite);
        }
    }
}

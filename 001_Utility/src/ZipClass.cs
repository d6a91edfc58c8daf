/*
 * Zips a directory tree into one archive and extracts an archive into a folder, using SharpZipLib.
 * ZipPath counts the files and raises ZipBeforeProcess with the total. ZipFileMain then walks the
 * tree depth first, writing each file in chunks and raising FileZipProcess per chunk and
 * FileCompleteProcess per file. ZipCompletedProcess or ZipCanceledProcess follows, depending only
 * on whether the stream was finished. The zip stream, the root path and the code/desc pair are
 * instance fields shared across these calls, so one instance should run one operation at a time.
 * UnZip skips entries that resolve outside the target folder.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using System.IO;
using System.ComponentModel;

namespace Utility
{
    /// <summary>
    /// 压缩文件事件参数类
    /// </summary>
    public class ZipFileEvent : EventArgs
    {
        /// <summary>
        /// Percentage of the current file written so far, 0 to 100; it stays 0 for an empty file.
        /// </summary>
        private int process;
        /// <summary>
        /// In events raised by ZipClass, this is the entry name relative to the zipped root, not a
        /// full path.
        /// </summary>
        private string filename;

        /// <summary>
        /// 获取或设置文件名。
        /// </summary>
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }
      
        /// <summary>
        /// 获取或设置进度条信息。
        /// </summary>
        public int Process
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }

        /// <summary>
        /// 创建并初始化 ZipFileEvent 新实例。
        /// </summary>
        public ZipFileEvent()
	    {
            
        }

        /// <summary>
        /// 创建并初始化 ZipFileEvent 新实例。
        /// </summary>
        /// <param name="filename">设置文件名。</param>
        public ZipFileEvent(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// 创建并初始化 ZipFileEvent 新实例。
        /// </summary>
        /// <param name="filename">设置文件名。</param>
        /// <param name="process">设置进度条信息。</param>
        public ZipFileEvent(string filename, int process)
        {
            this.filename = filename;
            this.process = process;
        }
    }

    /// <summary>
    /// 文件开始压缩之前参数类
    /// </summary>
    public class BeforeZipEvent : EventArgs
    {
        /// <summary>
        /// Count of files under the root, subfolders included, taken before any entry is written.
        /// </summary>
        private int filecount;
        /// <summary>
        /// 获取或设置压缩文件总数
        /// </summary>
        public int Filecount
        {
            get
            {
                return filecount;
            }
            set
            {
                filecount = value;
            }
        }

        public BeforeZipEvent()
        {
        }
    }

    public class ZipClass : IDisposable
    {
        /// <summary>
        /// 获取最近一次操作的结果描述。
        /// </summary>
        public string Desc
        {
            get
            {
                return desc;
            }
        }


        #region 事件

         /// <summary>
        /// 当文件压缩时发生。
        /// </summary>
        [Category("设置"), Description("当文件压缩时发生。")]
        public event FileZipProcessEvent FileZipProcess;
        /// <summary>
        /// 当压缩包压缩完成时发生。
        /// </summary>
        [Category("设置"), Description("当压缩包压缩完成时发生。")]
        public event ZipCompletedProcessEvent ZipCompletedProcess;
        /// <summary>
        /// 当压缩包取消压缩时发生。
        /// </summary>
        [Category("设置"), Description("当压缩包取消压缩时发生。")]
        public event ZipCanceledProcessEvent ZipCanceledProcess;
        /// <summary>
        /// 当文件压缩完之后发生。
        /// </summary>
        [Category("设置"), Description("当文件压缩完之后发生。")]
        public event FileCompleteProcessEvent FileCompleteProcess;
        /// <summary>
        /// 当压缩包压缩之前发生。
        /// </summary>
        [Category("设置"), Description("当压缩包压缩之前发生。")]
        public event ZipBeforeProcessEvent ZipBeforeProcess;

        #endregion
        #region 事件处理器

        /// <summary>
        /// 处理当压缩文件时发生事件。
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void FileZipProcessEvent(ZipFileEvent e);
        /// <summary>
        /// 处理当压缩包压缩完成时发生事件。
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void ZipCompletedProcessEvent(EventArgs e);
        /// <summary>
        /// 处理当压缩包取消压缩完成时发生事件。
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void ZipCanceledProcessEvent(EventArgs e);
        /// <summary>
        /// 处理当文件压缩完之后发生。
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void FileCompleteProcessEvent(ZipFileEvent e);
        /// <summary>
        /// 处理当压缩包压缩之前发生。
        /// </summary>
        public delegate void ZipBeforeProcessEvent(BeforeZipEvent e);
        
        #endregion

        /// <summary>
        /// Archive being written by ZipPath; ZipFileMain writes into it and Dispose closes it if
        /// still set.
        /// </summary>
        private ZipOutputStream zos = null;
        private Crc32 crc = null;
        /// <summary>
        /// Root folder with a trailing backslash, removed from each file path to form the entry
        /// name.
        /// </summary>
        private string PathName = "";

        /// <summary>
        /// Empty means success for the current run; set to "001" when zipping a file fails and
        /// "0002" when unzipping fails.
        /// </summary>
        private string code="";
        /// <summary>
        /// Only written on failure, so after a later success it can still hold an older message;
        /// read it only when a call returned false.
        /// </summary>
        private string desc="";

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="pathname">将要压缩的路径、文件夹。</param>
        /// <param name="zipFileName">压缩后的文件名,文件名需包括路径如:@"d:\test.zip"</param>
        /// <returns></returns>
        public bool ZipPath( string pathname, string zipFileName)
        {

            // The backslash lets PathName be cut from file paths as a whole folder, e.g. root
            // C:\data and file C:\data\a\b.txt give entry a\b.txt.
            if (!pathname.EndsWith(@"\"))
                pathname += @"\";
            PathName = pathname;
            // Returns before code is reset, so here only the false result and desc report the
            // failure.
            if (!Directory.Exists(PathName))
            {
                desc="压缩目录不存在";
                return false;
            }
            code="";
            try
            {
                // A zipFileName with no folder part makes GetDirectoryName return an empty string,
                // CreateDirectory then throws, and the method returns false here.
                Directory.CreateDirectory(Path.GetDirectoryName(zipFileName));
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------",ex);
                desc = "创建目录失败，" + ex.ToString();
                return false;
            }
            // A stream of an earlier run must not count as this run's: if the output file cannot
            // be created, the finally block finds no stream and raises the canceled event.
            zos = null;
            try
            {
                zos = new ZipOutputStream(File.Create(zipFileName));
                // Middle setting on the 0 to 9 compression scale.
                zos.SetLevel(6);
                crc = new Crc32();
                // Counting first lets ZipBeforeProcess handlers know the total before any
                // FileZipProcess event.
                int filecount = SetTotalFilesNum(pathname);
                BeforeZipEvent ev = new BeforeZipEvent();
                ev.Filecount = filecount;
                if (ZipBeforeProcess != null)
                    ZipBeforeProcess(ev);
                // A failing file sets code but Finish still runs, so the archive is completed with
                // the entries written so far, the completed event fires and the method returns
                // false.
                ZipFileMain(pathname);
                zos.Finish();
                if (code == "")
                {
                    return true;
                }
                return false;
            }
            finally
            {
                // Only whether Finish ran decides the event: an exception from counting, the
                // before-event handler or File.Create leaves bfinish false. When File.Create
                // threw, zos is null, so the exception raised by the IsFinished read is logged and
                // the canceled event follows; the original exception still reaches the caller.
                bool bfinish = false;
                try
                {
                    bfinish = zos.IsFinished;
                    zos.Flush();
                    zos.Close();
                }
                catch (Exception ex)
                {
                    LogHelper.BusinessError("操作失败-----------", ex);
                }
                finally
                {
                    // Handlers run after the close attempt, whether or not the close succeeded.
                    if (bfinish)
                    {
                        if (ZipCompletedProcess != null)
                            ZipCompletedProcess(new EventArgs());
                    }
                    else
                    {
                        if (ZipCanceledProcess != null)
                            ZipCanceledProcess(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Recursive file count; e.g. a root with 2 files and one subfolder holding 3 gives 5, and
        /// empty folders add 0.
        /// </summary>
        private int SetTotalFilesNum(string path)
        {
            int totalfilecount = 0;
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                totalfilecount += SetTotalFilesNum(dir);
            }
            string[] files = Directory.GetFiles(path);
            totalfilecount += files.Length;
            return totalfilecount;
        }

        /// <summary>
        /// Subfolders are written before the files of the folder itself, each at any depth with its
        /// relative path.
        /// </summary>
        private void ZipFileMain(string path)
        {
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                ZipFileMain(dir);
            }

            //压缩
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                try
                {
                    //打开压缩文件
                    FileStream fs = File.OpenRead(file);
                    using (fs)
                    {
                        long fileLength = fs.Length;
                        long tempfilelength = fileLength;
                        double temp = 0;

                        string strFilename = file.Replace(PathName, "");
                        ZipEntry ze = new ZipEntry(strFilename);
                        // Entries carry the time of zipping, not the source file's timestamp.
                        ze.DateTime = DateTime.Now;
                        ze.Size = fileLength;
                        zos.PutNextEntry(ze);
                        // The loop body runs at least once, so an empty file still gets one pass
                        // writing nothing and one progress event.
                        do
                        {
                            // Chunks are at most 1024 bytes; e.g. a 2500-byte file goes as 1024,
                            // 1024 and 452 bytes, reporting 41, 82 and 100 percent.
                            long tempzide = (tempfilelength > 1024) ? 1024 : tempfilelength;
                            temp += tempzide;
                            byte[] buffer = new byte[tempzide];
                            int len = fs.Read(buffer, 0, buffer.Length);
                            zos.Write(buffer, 0, buffer.Length);
                            tempfilelength -= tempzide;

                            ZipFileEvent ev = new ZipFileEvent();
                            // Skipping the division for an empty file leaves Process at 0.
                            if (fileLength != 0)
                                ev.Process = Convert.ToInt32((temp / fileLength) * 100);
                            ev.Filename = strFilename;
                            if (FileZipProcess != null)
                                FileZipProcess(ev);
                            
                        } while (tempfilelength > 0);


                        if (FileCompleteProcess != null)
                            FileCompleteProcess(new ZipFileEvent(strFilename));
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.BusinessError("操作失败-----------", ex);
                    code = "001";
                    desc = "压缩文件失败，"+ex.ToString();
                    // The return ends only this folder's call; a calling level goes on with its
                    // sibling folders and its own files, while code stays "001".
                    return;
                }
            }
        }
        
        /// <summary>
        /// 压缩单个文件
        /// </summary>
        /// <param name="FileToZip"></param>
        /// <param name="ZipedFile"></param>
        /// <param name="CompressionLevel"></param>
        /// <param name="BlockSize"></param>
        private void ZipFile(string FileToZip, string ZipedFile, int CompressionLevel, int BlockSize)
        {
            //如果文件没有找到，则报错
            if (!File.Exists(FileToZip))
            {
                // Checked before either stream is opened, so a missing input creates no output
                // file.
                throw new System.IO.FileNotFoundException("The specified file " + FileToZip + " could not be found. Zipping aborderd");
            }

            //FileToZip:要进行压缩的文件名
            FileStream fileStreamIn = new FileStream(FileToZip, FileMode.Open, FileAccess.Read);

            //ZipedFile:压缩后文件的名称
            FileStream fileStreamOut = File.Create(ZipedFile);


            ZipOutputStream zipOutStream = new ZipOutputStream(fileStreamOut);
            // The name is fixed, so the archive holds one entry called ZippedFile whatever the
            // input file's name.
            ZipEntry entry = new ZipEntry("ZippedFile");

            //把创建的 zip 条目写入流的开始处，创建的 zip 条目通常包含文件名信息。
            zipOutStream.PutNextEntry(entry);

            //设置压缩等级
            zipOutStream.SetLevel(CompressionLevel);

            //创建缓冲区，用于临时存储要输出的数据
            byte[] buffer = new byte[BlockSize];

            //从输入流（要进行压缩的文件）中读取出一块压缩数据
            int size = fileStreamIn.Read(buffer, 0, buffer.Length);

            //把这块数据写入压缩流
            zipOutStream.Write(buffer, 0, size);

            try
            {
                //读取要进行压缩的文件的内容，并通过压缩流写入到文件
                while (size < fileStreamIn.Length)
                {
                    // Read can return fewer bytes than asked for; size adds what was read, so the
                    // loop ends once the total reaches the file length.
                    int sizeRead = fileStreamIn.Read(buffer, 0, buffer.Length);
                    zipOutStream.Write(buffer, 0, sizeRead);
                    size += sizeRead;
                }
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------", ex);
                throw ex;
            }

            //关闭流
            zipOutStream.Finish();
            // The output FileStream is closed through the zip stream; the input stream is closed
            // separately after it.
            zipOutStream.Close();
            fileStreamIn.Close();
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="sZipFileName"></param>
        /// <param name="unZipPath"></param>
        /// <returns></returns>
        public bool UnZip(string sZipFileName, string unZipPath)
        {
            // Unlike ZipPath, no events are raised and no progress is reported while extracting.
            if (!File.Exists(sZipFileName))
            {
                desc = "解压文件不存在";
                return false;
            }
            code = "";
            // Opened before the try, so the finally block always has a stream to close.
            ZipInputStream s = new ZipInputStream(File.OpenRead(sZipFileName));
            ZipEntry theEntry;

            try
            {
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // unZipPath is used as a plain string prefix: entries go to unZipPath + entry
                    // name, so it should end with a separator; e.g. D:\out\ gives folder D:\out
                    // and file D:\out\a\b.txt.
                    string directoryName = Path.GetDirectoryName(unZipPath);
                    // A directory entry, whose name ends in a slash, yields an empty file name and
                    // is skipped; its folders are created when a file inside them is written.
                    string fileName = Path.GetFileName(theEntry.Name);

                    //生成解压目录
                    try
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.BusinessError("操作失败-----------", ex);
                        code = "0002";
                        desc = "解压文件失败"+ex.ToString();
                        return false;
                    }

                    if (fileName != String.Empty)
                    {
                        // An entry such as ..\x.txt that would land outside the folder is logged,
                        // marked in code and desc, and skipped while later entries go on.
                        if (!IsInsideFolder(directoryName, unZipPath + theEntry.Name))
                        {
                            LogHelper.BusinessError("操作失败-----------", new IOException("Invalid entry path: " + theEntry.Name));
                            code = "0002";
                            desc = "解压文件失败" + theEntry.Name;
                            continue;
                        }
                        // Nested entries need their folders first, e.g. a\b\c.txt needs a\b.
                        Directory.CreateDirectory(Path.GetDirectoryName(unZipPath + theEntry.Name));
                        //生成解压文件
                        FileStream streamWriter = File.Create(unZipPath + theEntry.Name);
                        try
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // ZipInputStream.Read returns 0 at the end of the current entry, which
                            // ends this loop and moves on to the next entry.
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    // A failed write is recorded but reading goes on, so the rest
                                    // of the entry is still consumed.
                                    try
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.BusinessError("操作失败-----------", ex);
                                        code = "0002";
                                        desc = "解压文件失败" + ex.ToString();
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // Closed also when reading the entry throws, so the file is not left locked.
                            streamWriter.Close();
                        }
                    }
                }
            }
            finally
            {
                // The archive is closed on every way out, an early return or an exception too.
                s.Close();
            }

            // Entries that were skipped or whose writes failed make the result false; desc tells
            // which.
            return code == "";
        }


        /// <summary>
        /// True when target resolves inside folder after normalising both; e.g. D:\out\..\x.txt
        /// becomes D:\x.txt, which does not start with D:\out\, so false. The added separator keeps
        /// D:\output\a from matching D:\out, an empty folder means the current directory, and any
        /// path error counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string target)
        {
            try
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                return Path.GetFullPath(target).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Only ZipPath keeps a stream in a field; UnZip closes its own.
        /// </summary>
        public void Dispose()
        {
            if (zos != null)
            {
                zos.Close();
            }
        }

        #endregion
    }
}

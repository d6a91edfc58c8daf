/*
 * Extends the DotNetZip ZipFile with ways to add a whole directory tree while leaving out files or
 * folders that match filters. Each overload walks the tree on disk and tests every file name
 * against the filters. It hands each file that passes to AddFile, with an archive folder computed
 * by GetRelativePath, so the zip mirrors the layout under the chosen root. The list-based overload
 * first gathers the folders to visit through the recursive GetFilterSubFolders, which prunes whole
 * subtrees whose names match a folder filter.
 */
using System;
using System.Collections.Generic;
using Ionic;
using Ionic.Zip;
using System.IO;

namespace Utility
{
    public class DotNetZipEx : ZipFile
    {
        /// <summary>
        /// Kinds of filter: Extension compares a file's extension, including its dot, and String
        /// looks for a substring in the file name. Fold looks for a substring in a folder name, and
        /// AllFolder makes the list-based overload skip every subfolder.
        /// </summary>
        public enum FilterType
        {
            Extension,
            String,
            Fold,
            AllFolder
        }
        
        /// <summary>
        /// Pairs one filter kind with its text. The list-based overload takes any mix of these and
        /// excludes an item as soon as any one of them matches.
        /// </summary>
        public class FilterClass
        {
            private FilterType ft;
            private string text;
            public FilterType Type
            {
                get { return ft; }
                set { ft = value; }
            }
            public string Text
            {
                get { return text; }
                set { text = value; }
            }
            public FilterClass(FilterType ft, string text)
            {
                this.ft = ft;
                this.text = text;
            }
        }

        /// <summary>
        /// Passes the archive name to ZipFile unchanged.
        /// </summary>
        public DotNetZipEx(string ZipFileName): base(ZipFileName)
        {

        }

        /// <summary>
        /// 添加文件夹 可带关键字过滤
        /// </summary>
        /// <param name="DirectoryName"></param>
        /// <param name="lsText"></param>
        /// <param name="ft"></param>
        public void Add_Dir_Filter_Text(string DirectoryName, List<string> lsText, FilterType ft)
        {
            // A missing directory is ignored without error. In this overload any ft other than
            // String is treated as an extension filter, both tests are case-sensitive, and
            // extensions must include the dot, for example ".log".
            if (!Directory.Exists(DirectoryName)) return;
            DirectoryInfo di = new DirectoryInfo(DirectoryName);
            //获取文件夹下所有文件
            foreach (FileInfo fi in di.GetFiles("*.*", SearchOption.AllDirectories))
            {
                bool hasExc = false;
                string fn = fi.FullName;
                string fd = Path.GetDirectoryName(fn);
                string fname = fi.Name;
                //过滤文件特征字符串
                if (ft == FilterType.String)
                {
                    foreach (string txt in lsText)
                    {
                        if (fname.Contains(txt))
                        {
                            hasExc = true;
                            break;
                        }
                    }
                    if (hasExc) continue;
                }
                //过滤文件扩展名
                else
                {
                    string ext = Path.GetExtension(fn);
                    if (lsText.Contains(ext)) continue;
                }

                // The archive folder is the file's folder relative to DirectoryName as passed in.
                // A file directly in the root gets "" and lands at the top of the zip.
                string r = GetRelativePath(DirectoryName, fd);
                AddFile(fn, r);
            }
        }

        //获取过滤的子目录
        private List<DirectoryInfo> GetFilterSubFolders(DirectoryInfo root, List<FilterClass> lsFilter)
        {
            // Collects, depth first, every folder under root whose name does not contain any Fold
            // filter text, ignoring case. A matching folder is neither added nor descended into.
            // So a Fold filter "bin" drops root\Bin and everything below it, including subfolders
            // whose own names would pass.
            List<DirectoryInfo> lsResult = new List<DirectoryInfo>();
            foreach (DirectoryInfo di in root.GetDirectories())
            {
                string dirName = di.Name;
                bool hasExc = false;

                foreach(FilterClass fc in lsFilter)
                {
                    if (fc.Type == FilterType.Fold)
                    {
                        if (dirName.ToUpper().Contains(fc.Text.ToUpper()))
                        {
                            hasExc = true;
                            break;
                        }
                    }
                }
                
                if (!hasExc)
                {
                    lsResult.Add(di);
                    // Children follow their parent directly, so the list is a pre-order walk of
                    // the kept tree.
                    lsResult.AddRange(GetFilterSubFolders(di, lsFilter));
                }
            }
            return lsResult;
        }

        public void Add_Dir_Filter_Text(string DirectoryName, List<FilterClass> lsFilter)
        {
            if (!Directory.Exists(DirectoryName)) return;
            DirectoryInfo di = new DirectoryInfo(DirectoryName);
            //获取文件夹下所有文件
            List<DirectoryInfo> all_folders = GetFilterSubFolders(di, lsFilter);

            // Any AllFolder filter discards the gathered subfolders, leaving only files that sit
            // directly in the root.
            foreach (FilterClass fc in lsFilter)
            {
                if (fc.Type == FilterType.AllFolder)
                {
                    all_folders.Clear();
                }
            }
            // The root is added last, so its files enter the archive after those of the
            // subfolders.
            all_folders.Add(di);
            foreach (DirectoryInfo d in all_folders)
            {
                // Only the top level of each folder is read, because subfolders are already in the
                // list; reading AllDirectories here would add files twice.
                foreach (FileInfo fi in d.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                {
                    bool hasExc = false;
                    string fn = fi.FullName;
                    string fd = Path.GetDirectoryName(fn);
                    string fname = fi.Name;
                    foreach (FilterClass fc in lsFilter)
                    {
                        FilterType ft = fc.Type;
                        string txt = fc.Text;
                        //过滤文件特征字符串
                        if (ft == FilterType.String)
                        {
                            // String filters are case-sensitive here, while the Extension test
                            // below ignores case. Fold and AllFolder entries are skipped at the
                            // file level.
                            if (fname.Contains(txt))
                            {
                                hasExc = true;
                                break;
                            }
                            
                        }
                       
                        //过滤文件扩展名
                        else if (ft == FilterType.Extension)
                        {
                            string ext = Path.GetExtension(fn);
                            if (txt.ToUpper() == ext.ToUpper())
                            {
                                hasExc = true;
                                break;
                            }
                        }
                    }

                    if (hasExc) continue;                

                    // The archive folder mirrors the file's place under the root; root files get
                    // "" and sit at the top of the zip. The root is taken as a full path, like fd.
                    string r = GetRelativePath(di.FullName, fd);
                    AddFile(fn, r);
                }
            }
        }


        /// <summary>
        /// Returns strPath2 relative to strPath1, comparing case-insensitively; equal paths give
        /// "". Example: strPath1 "C:\a\b" and strPath2 "C:\a\c". The loop matches "C:\", then
        /// "C:\a\", then fails at "C:\a\b\", so pos is 5 and the tail "c" is kept. One remaining
        /// separator in strPath1 then adds "..\", giving "..\c".
        /// </summary>
        private string GetRelativePath(string strPath1, string strPath2)
        {
            // '/' 也是路径分隔符（Mono 下的路径）
            strPath1 = strPath1.Replace('/', '\\'); strPath2 = strPath2.Replace('/', '\\');
            string str1 = strPath1;
            string str2 = strPath2;
            if (!str1.EndsWith("\\")) str1 += "\\";
            if (!str2.EndsWith("\\")) str2 += "\\";

            //两字符串完全相同 无相对路径 返回""
            if (str1.ToUpper() == str2.ToUpper()) return "";

            // A trailing separator lets the last segment of strPath1 be tested as a whole segment,
            // like the others.
            if (!strPath1.EndsWith("\\")) strPath1 += "\\";

            int pos = -1;
            int p = strPath1.IndexOf('\\');

            // Each pass extends the compared prefix to the next separator of strPath1 and records
            // in pos the longest prefix that still matches strPath2, so pos always ends just after
            // a separator.
            while (p >= 0)
            {
                p++;
                if (string.Compare(strPath1, 0, strPath2, 0, p, true) != 0)
                {
                    break;
                }
                pos = p;
                p = strPath1.IndexOf('\\', p);
            }

            // When pos is still -1, with no common first segment such as on different drives,
            // strPath2 is returned whole. Otherwise each separator of strPath1 at or after pos
            // marks one folder to climb out of and adds one "..\".
            if (pos >= 0)
            {
                strPath2 = strPath2.Substring(pos);
                p = strPath1.IndexOf("\\", pos);
                while (p >= 0)
                {
                    strPath2 = "..\\" + strPath2;
                    p = strPath1.IndexOf("\\", p + 1);
                }
            }

            return strPath2;
        }
    }
}

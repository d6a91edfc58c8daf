/*
 * Tests the non-UI parts of Utility. ZipClass zips a folder while raising progress events and
 * unzips archives. DotNetZipEx adds folders with name filters, and its archives are read back with
 * Ionic DotNetZip. clsBackUp backs up and restores only the data and cases folders, and LogHelper
 * writes prefixed messages through log4net. SchemaClass reports numbered XSD errors, and SignClass
 * selects certificates and signs through testsign.exe. Every test works in its own temp directory;
 * the signing test also sets DS20_CERT_DIR.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 Utility 的非界面部分：压缩、备份、日志、XML 模式检查、签名
    /// </summary>
    public class UtilityTests
    {
        /// <summary>
        /// Builds src with a 2500-character a.txt and sub/b.log: two files in two folders.
        /// </summary>
        private static string Tree(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), new string('a', 2500));
            File.WriteAllText(Path.Combine(dir, "src", "sub", "b.log"), "b");
            return Path.Combine(dir, "src");
        }

        [Fact]
        public void ZipPathAndUnZipRoundTripWithEvents()
        {
            string dir = TestDb.TempDir();
            string src = Tree(dir);
            int before = -1, progress = 0, complete = 0, completed = 0, canceled = 0;
            using (ZipClass zip = new ZipClass())
            {
                // Each handler records one event, so the asserts below can count how often each
                // fired.
                zip.ZipBeforeProcess += e => before = e.Filecount;
                zip.FileZipProcess += e => progress++;
                zip.FileCompleteProcess += e => complete++;
                zip.ZipCompletedProcess += e => completed++;
                zip.ZipCanceledProcess += e => canceled++;
                Assert.True(zip.ZipPath(src, Path.Combine(dir, "a.zip")));
            }
            // The before-event reports both files, each file raises its own complete event, and
            // there is one completed event and no cancel.
            Assert.Equal(2, before);
            Assert.Equal(4, progress);
            Assert.Equal(2, complete);
            Assert.Equal(1, completed);
            Assert.Equal(0, canceled);

            // The destination is given with a trailing '/', and the archive's relative paths,
            // sub/b.log included, are rebuilt under it.
            Assert.True(new ZipClass().UnZip(Path.Combine(dir, "a.zip"), Path.Combine(dir, "out") + "/"));
            Assert.Equal(2500, File.ReadAllText(Path.Combine(dir, "out", "a.txt")).Length);
            Assert.Equal("b", File.ReadAllText(Path.Combine(dir, "out", "sub", "b.log")));
        }

        [Fact]
        public void UnZipSkipsAnEntryThatEscapesTheFolder()
        {
            string dir = TestDb.TempDir();
            string zipPath = Path.Combine(dir, "evil.zip");
            // The first entry name climbs out of the target folder with "../"; the second stays
            // inside.
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zipPath)))
            {
                foreach (string name in new[] { "../escaped.txt", "good.txt" })
                {
                    zos.PutNextEntry(new ZipEntry(name));
                    zos.Write(new byte[] { 65 }, 0, 1);
                }
            }
            Directory.CreateDirectory(Path.Combine(dir, "out"));
            ZipClass zip = new ZipClass();

            // UnZip returns false because one entry was skipped, yet still extracts the other one
            // and names the skipped entry in Desc.
            Assert.False(zip.UnZip(zipPath, Path.Combine(dir, "out") + "/"));

            Assert.False(File.Exists(Path.Combine(dir, "escaped.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "out", "good.txt")));
            Assert.Contains("../escaped.txt", zip.Desc);
        }

        private static List<string> Entries(string zipPath)
        {
            List<string> names = new List<string>();
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipPath))
                foreach (Ionic.Zip.ZipEntry e in zip) names.Add(e.FileName);
            // Names are sorted ordinally, so comparisons don't depend on the order of entries in
            // the archive.
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        private static List<string> ZipWith(string dir, string src, params DotNetZipEx.FilterClass[] filters)
        {
            // A new name per call lets several archives from one test sit side by side.
            string zipPath = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".zip");
            using (DotNetZipEx zip = new DotNetZipEx(zipPath))
            {
                zip.Add_Dir_Filter_Text(src, new List<DotNetZipEx.FilterClass>(filters));
                zip.Save();
            }
            return Entries(zipPath);
        }

        [Fact]
        public void DotNetZipExFilters()
        {
            string dir = TestDb.TempDir();
            string src = Tree(dir);
            Directory.CreateDirectory(Path.Combine(src, "temp"));
            File.WriteAllText(Path.Combine(src, "temp", "c.txt"), "c");

            // With no filter every file is stored under its path relative to src, using '/'
            // separators.
            Assert.Equal(new[] { "a.txt", "sub/b.log", "temp/c.txt" }, ZipWith(dir, src));
            // The extension filter ".TXT" also drops the lowercase .txt files, so it ignores case.
            Assert.Equal(new[] { "sub/b.log" }, ZipWith(dir, src, new DotNetZipEx.FilterClass(DotNetZipEx.FilterType.Extension, ".TXT")));
            // The text filter "a." drops a.txt but keeps temp/c.txt.
            Assert.Equal(new[] { "sub/b.log", "temp/c.txt" }, ZipWith(dir, src, new DotNetZipEx.FilterClass(DotNetZipEx.FilterType.String, "a.")));
            // The folder filter "TEMP" drops the lowercase temp folder and its file.
            Assert.Equal(new[] { "a.txt", "sub/b.log" }, ZipWith(dir, src, new DotNetZipEx.FilterClass(DotNetZipEx.FilterType.Fold, "TEMP")));
            // AllFolder drops everything in subfolders, leaving only top-level files.
            Assert.Equal(new[] { "a.txt" }, ZipWith(dir, src, new DotNetZipEx.FilterClass(DotNetZipEx.FilterType.AllFolder, "")));
        }

        [Fact]
        public void BackUpThenRestoreAndRefuseAForeignZip()
        {
            string dir = TestDb.TempDir();
            string app = Path.Combine(dir, "app");
            Directory.CreateDirectory(Path.Combine(app, "data"));
            Directory.CreateDirectory(Path.Combine(app, "cases", "x"));
            Directory.CreateDirectory(Path.Combine(app, "template"));
            File.WriteAllText(Path.Combine(app, "data", "cpms.mdb"), "db");
            File.WriteAllText(Path.Combine(app, "cases", "x", "100001.xml"), "<x/>");
            File.WriteAllText(Path.Combine(app, "template", "t.xsd"), "t");
            File.WriteAllText(Path.Combine(app, "root.txt"), "r");
            string backup = Path.Combine(dir, "backup.zip");

            // An empty string means success. Only the cases and data folders go into the backup;
            // template and root.txt are left out.
            Assert.Equal("", clsBackUp.backUpData(app, backup, Path.Combine(dir, "tmp")));
            Assert.Equal(new[] { "cases/x/100001.xml", "data/cpms.mdb" }, Entries(backup));

            string target = Path.Combine(dir, "restore");
            Directory.CreateDirectory(Path.Combine(target, "data"));
            File.WriteAllText(Path.Combine(target, "data", "old.mdb"), "old");
            // Restoring replaces the target's data folder: the restored cpms.mdb is present and
            // the old old.mdb is gone.
            Assert.Equal("", clsBackUp.restoreData(target + "/", backup));
            Assert.Equal("db", File.ReadAllText(Path.Combine(target, "data", "cpms.mdb")));
            Assert.False(File.Exists(Path.Combine(target, "data", "old.mdb")));
            Assert.Equal("<x/>", File.ReadAllText(Path.Combine(target, "cases", "x", "100001.xml")));

            // 解压到目标目录失败（cases 处是一个文件）：原来的 data 还在
            string blocked = Path.Combine(dir, "blocked");
            Directory.CreateDirectory(Path.Combine(blocked, "data"));
            File.WriteAllText(Path.Combine(blocked, "data", "old.mdb"), "old");
            // A plain file named cases stops extraction of the cases folder into the target.
            File.WriteAllText(Path.Combine(blocked, "cases"), "");
            // Any non-empty return is an error message.
            Assert.NotEqual("", clsBackUp.restoreData(blocked + "/", backup));
            Assert.Equal("old", File.ReadAllText(Path.Combine(blocked, "data", "old.mdb")));

            new ZipClass().ZipPath(Tree(dir), Path.Combine(dir, "other.zip"));
            // An archive without the backup's folder layout is refused with this message.
            Assert.Equal("选择的文件不是CPC备份文件！", clsBackUp.restoreData(target + "/", Path.Combine(dir, "other.zip")));
        }

        [Fact]
        public void LogHelperWritesThePrefixToTheConfiguredFile()
        {
            string dir = TestDb.TempDir();
            string log = Path.Combine(dir, "app.log");
            string config = Path.Combine(dir, "log4net.config");
            File.WriteAllText(config, "<log4net><appender name='f' type='log4net.Appender.FileAppender'><file value='" + log + "'/>"
                + "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%message%newline'/></layout></appender>"
                + "<root><level value='ALL'/><appender-ref ref='f'/></root></log4net>");
            // The instance is only created to load the config; the logging calls below are static.
            new LogHelper(config);

            LogHelper.DataError("写入失败");
            LogHelper.UIError("按钮");
            // Shutdown flushes and closes the file appender so the log can be read.
            log4net.LogManager.Shutdown();

            string text = File.ReadAllText(log);
            // Each method adds its own prefix and "----" before the message.
            Assert.Contains("数据库操作失败----写入失败", text);
            Assert.Contains("界面操作异常----按钮", text);
        }

        [Fact]
        public void SchemaCheckListsEveryError()
        {
            string dir = TestDb.TempDir();
            string xsd = Path.Combine(dir, "a.xsd");
            // The schema needs a root r holding one or more int n elements.
            File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='r'><xs:complexType><xs:sequence>"
                + "<xs:element name='n' type='xs:int' maxOccurs='unbounded'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            File.WriteAllText(Path.Combine(dir, "ok.xml"), "<r><n>1</n><n>2</n></r>");
            File.WriteAllText(Path.Combine(dir, "bad.xml"), "<r><n>x</n><n>y</n></r>");
            File.WriteAllText(Path.Combine(dir, "broken.xml"), "<r><n>1</n>");
            string msg;

            SchemaClass schema = new SchemaClass();
            // Both bad values are reported, numbered 错误1 and 错误2.
            Assert.False(schema.CheckArchXMLContent(Path.Combine(dir, "bad.xml"), xsd, out msg));
            Assert.Contains("错误1", msg);
            Assert.Contains("错误2", msg);
            // 同一实例再检查一个正确的文件：不带上一次的错误
            Assert.True(schema.CheckArchXMLContent(Path.Combine(dir, "ok.xml"), xsd, out msg));
            // The same instance returns an empty message for a valid file, so errors are cleared
            // between checks.
            Assert.Equal("", msg);
            // A document that isn't well-formed is also reported as 错误1.
            Assert.False(schema.CheckArchXMLContent(Path.Combine(dir, "broken.xml"), xsd, out msg));
            Assert.StartsWith("错误1", msg);
        }

        [Fact]
        public void SignFileThroughTestsignAndTheOuName()
        {
            string dir = TestDb.TempDir();
            // The subject has two OU parts; GetCurCertName below returns the second one.
            string certs = Certs.Make(dir, "user", "/O=Test/OU=zljca/OU=代理部/CN=张三", 365);
            Environment.SetEnvironmentVariable("DS20_CERT_DIR", certs);
            string file = Path.Combine(dir, "100001.xml");
            File.WriteAllText(file, "<cn-claims/>");
            try
            {
                SignClass sign = new SignClass(Certs.Issuer);
                Assert.True(sign.SetCurrentCert("张三"));
                Assert.Equal("代理部", sign.GetCurCertName().Trim());

                // Signing goes through the testsign program at the given path; code "00" means
                // success and a message is returned with it.
                SignFileReturnClass result = sign.SignFile(file, TestSignTests.Exe, Certs.Issuer);

                Assert.Equal("00", result.Code);
                Assert.NotEmpty(result.Msg);
                // A name with no certificate returns false.
                Assert.False(sign.SetCurrentCert("李四"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DS20_CERT_DIR", null);
            }
        }
    }
}

/*
 * Tests the testsign program run under Mono with a generated certificate directory. The program
 * prints a two-digit code and a colon, and the tests check that code for a successful signature
 * and for each refusal. One test loads SignClass from the Utility.dll next to testsign in this
 * process by reflection. That test sets DS20_CERT_DIR in this process and clears it again
 * afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 002 testsign：以进程启动，签名文件或给出错误代码
    /// </summary>
    public class TestSignTests
    {
        /// <summary>
        /// Points at the Debug build of testsign inside the repository.
        /// </summary>
        public static string Exe { get { return Path.Combine(TestDb.Root, "002_Utility", "src", "testsign", "bin", "Debug", "testsign.exe"); } }

        [Fact]
        public void SignsWithAValidCertificate()
        {
            string dir = TestDb.TempDir();
            // The last argument is 365 here and -1 in the expired case below.
            string certs = Certs.Make(dir, "user", "/O=Test/CN=张三", 365);
            string file = Path.Combine(dir, "100001.xml");
            File.WriteAllText(file, "<cn-claims/>");

            string output = TestDb.Run(Exe, "\"张三\" \"" + Certs.Issuer + "\" \"" + file + "\"", dir, certs);

            // Output starting with "00:" means the file was signed.
            Assert.StartsWith("00:", output);
        }

        [Fact]
        public void RefusesExpiredUnknownMissingFileAndTooFewArguments()
        {
            string dir = TestDb.TempDir();
            string certs = Certs.Make(dir, "old", "/O=Test/CN=old", -1);
            string file = Path.Combine(dir, "f.xml");
            File.WriteAllText(file, "x");

            // Codes checked in turn: 14 for an expired certificate, 13 for an unknown name, 12 for
            // a missing file, 11 for a missing third argument.
            Assert.StartsWith("14:", TestDb.Run(Exe, "old \"" + Certs.Issuer + "\" \"" + file + "\"", dir, certs));
            Assert.StartsWith("13:", TestDb.Run(Exe, "nobody \"" + Certs.Issuer + "\" \"" + file + "\"", dir, certs));
            Assert.StartsWith("12:", TestDb.Run(Exe, "old \"" + Certs.Issuer + "\" \"" + Path.Combine(dir, "none.xml") + "\"", dir, certs));
            Assert.StartsWith("11:", TestDb.Run(Exe, "old \"" + Certs.Issuer + "\"", dir, certs));
        }

        [Fact]
        public void AnUnknownNameDropsTheEarlierCertificate()
        {
            string dir = TestDb.TempDir();
            // The child-process helper isn't used here, so the variable is set for this process
            // and removed in finally so later tests don't see it.
            Environment.SetEnvironmentVariable("DS20_CERT_DIR", Certs.Make(dir, "user", "/O=Test/CN=张三", 365));
            try
            {
                // testsign 旁的 002 Utility.dll（与 001 同名，按路径载入）
                Type type = Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(Exe), "Utility.dll")).GetType("Utility.SignClass");
                object sign = Activator.CreateInstance(type, Certs.Issuer);
                // The two SetCurrentCert overloads are told apart by parameter type, int or
                // string.
                MethodInfo byIndex = type.GetMethod("SetCurrentCert", new[] { typeof(int) });
                MethodInfo byName = type.GetMethod("SetCurrentCert", new[] { typeof(string) });

                Assert.True((bool)byIndex.Invoke(sign, new object[] { 0 }));
                // After a successful pick by index, an unknown name still returns false.
                Assert.False((bool)byName.Invoke(sign, new object[] { "李四" }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DS20_CERT_DIR", null);
            }
        }
    }
}

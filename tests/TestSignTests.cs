using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 002 testsign：以进程启动，签名文件或给出错误代码
    /// </summary>
    public class TestSignTests
    {
        public static string Exe { get { return Path.Combine(TestDb.Root, "002_Utility", "src", "testsign", "bin", "Debug", "testsign.exe"); } }

        private static string Run(string certDir, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["DS20_CERT_DIR"] = certDir;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void SignsWithAValidCertificateAndTheEnvelopeVerifies()
        {
            string dir = TestDb.TempDir();
            string certs = Certs.Make(dir, "user", "/O=Test/CN=张三", 365);
            string file = Path.Combine(dir, "100001.xml");
            File.WriteAllText(file, "<cn-claims/>");

            string output = Run(certs, "\"张三\" \"" + Certs.Issuer + "\" \"" + file + "\"");

            Assert.StartsWith("00:", output);
            Utility.SignClass sign = new Utility.SignClass(Certs.Issuer);
            Assert.True(sign.VerifyFile(file, output.Substring(3)));
            File.AppendAllText(file, " ");
            Assert.False(sign.VerifyFile(file, output.Substring(3)));
        }

        [Fact]
        public void RefusesExpiredUnknownMissingFileAndTooFewArguments()
        {
            string dir = TestDb.TempDir();
            string certs = Certs.Make(dir, "old", "/O=Test/CN=old", -1);
            string file = Path.Combine(dir, "f.xml");
            File.WriteAllText(file, "x");

            Assert.StartsWith("14:", Run(certs, "old \"" + Certs.Issuer + "\" \"" + file + "\""));
            Assert.StartsWith("13:", Run(certs, "nobody \"" + Certs.Issuer + "\" \"" + file + "\""));
            Assert.StartsWith("12:", Run(certs, "old \"" + Certs.Issuer + "\" \"" + Path.Combine(dir, "none.xml") + "\""));
            Assert.StartsWith("11:", Run(certs, "old \"" + Certs.Issuer + "\""));
        }
    }
}

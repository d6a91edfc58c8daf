/*
 * Makes test certificates by running the openssl command in dir. The first call in a directory
 * creates a self-signed CA, and every call then issues a key, a request, a certificate signed by
 * that CA and a PKCS#12 file under certs.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 测试辅助：用 openssl 做一个 CA 及其签发的证书（PKCS#12，空密码），供签名替身读取
    /// </summary>
    static class Certs
    {
        /// <summary>
        /// The same name as the CA's -subj in Make, written in the order .NET prints distinguished
        /// names.
        /// </summary>
        public const string Issuer = "CN=Test CA, O=Test";

        private static void OpenSsl(string dir, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // Standard error is read to its end before waiting, so a full pipe cannot stall
                // the child; a nonzero exit fails the test.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>在 dir/certs 下做证书：subject 为 openssl 的 -subj，days 为负数时是过期证书</summary>
        public static string Make(string dir, string name, string subject, int days)
        {
            Directory.CreateDirectory(Path.Combine(dir, "certs"));
            // The CA is reused while ca.crt exists, so all certificates made in one directory
            // share one issuer.
            if (!File.Exists(Path.Combine(dir, "ca.crt")))
                OpenSsl(dir, "req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj \"/O=Test/CN=Test CA\"");
            OpenSsl(dir, "req -newkey rsa:2048 -nodes -utf8 -keyout " + name + ".key -out " + name + ".csr -subj \"" + subject + "\"");
            OpenSsl(dir, "x509 -req -in " + name + ".csr -CA ca.crt -CAkey ca.key -CAcreateserial -out " + name + ".crt -days " + days);
            // The key, the certificate and the MAC use SHA-1 and 3DES algorithms named here, in
            // place of OpenSSL's defaults.
            OpenSsl(dir, "pkcs12 -export -in " + name + ".crt -inkey " + name + ".key -out certs/" + name + ".p12 -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            return Path.Combine(dir, "certs");
        }
    }
}

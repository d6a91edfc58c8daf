// 替身 / STAND-IN: this file stands in for the COM certificate-signing control DS20SignLib
// (DS20SignCtl), whose certificates live on a key device. Here the certificates are PKCS#12 files
// (empty password) in the folder that the environment variable DS20_CERT_DIR names, else in the
// folder "certs" beside the program. Signing and verifying are real RSA work: an envelope is the
// base64 of [4-byte length][signer certificate, DER][RSA SHA-256 signature]. Only the members
// that SignClass calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DS20SignLib
{
    /// <summary>签名控件的接口</summary>
    public interface IDS20SignCtl
    {
        Filter Filter { get; }
        Certificates Certificates { get; }
        Certificate VerifyEnvFile(string encryptString, int flags, string path);
    }

    /// <summary>证书过滤条件</summary>
    public interface Filter
    {
        void Clear();
        string Issuer { get; set; }
    }

    /// <summary>证书列表</summary>
    public interface Certificates
    {
        int Count { get; }
        object this[int index] { get; }
    }

    /// <summary>一张证书</summary>
    public interface Certificate
    {
        string CommonName { get; }
        string Subject { get; }
        string Issuer { get; }
        string SerialNumber { get; }
        DateTime ValidFrom { get; }
        DateTime ValidTo { get; }
        string EnvSignFile(string path, int flags);
        string Sign(string data);
    }

    /// <summary>签名控件</summary>
    public class DS20SignCtlClass : IDS20SignCtl, Filter
    {
        private string issuer = "";

        public Filter Filter { get { return this; } }
        public void Clear() { issuer = ""; }
        public string Issuer { get { return issuer; } set { issuer = value ?? ""; } }

        /// <summary>证书目录中颁发者与过滤条件相同的证书</summary>
        public Certificates Certificates
        {
            get
            {
                CertList list = new CertList();
                string dir = Environment.GetEnvironmentVariable("DS20_CERT_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "certs");
                if (!Directory.Exists(dir)) return list;
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    if (!file.EndsWith(".p12", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".pfx", StringComparison.OrdinalIgnoreCase)) continue;
                    X509Certificate2 cert = new X509Certificate2(file, "", X509KeyStorageFlags.Exportable);
                    if (issuer == "" || SameName(cert.Issuer, issuer)) list.Add(new Cert(cert));
                }
                return list;
            }
        }

        /// <summary>信封中的签名与文件相符时返回签名者的证书，否则返回 null</summary>
        public Certificate VerifyEnvFile(string encryptString, int flags, string path)
        {
            try
            {
                byte[] env = Convert.FromBase64String(encryptString);
                int len = BitConverter.ToInt32(env, 0);
                byte[] der = new byte[len];
                Array.Copy(env, 4, der, 0, len);
                byte[] signature = new byte[env.Length - 4 - len];
                Array.Copy(env, 4 + len, signature, 0, signature.Length);
                X509Certificate2 cert = new X509Certificate2(der);
                RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
                return rsa.VerifyData(File.ReadAllBytes(path), "SHA256", signature) ? new Cert(cert) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>DN 比较：各部分去掉空白后，不分顺序与大小写</summary>
        private static bool SameName(string a, string b)
        {
            return Normalize(a) == Normalize(b);
        }

        private static string Normalize(string dn)
        {
            List<string> parts = new List<string>();
            foreach (string part in dn.Split(',')) if (part.Trim() != "") parts.Add(part.Trim().ToUpperInvariant().Replace(" = ", "="));
            parts.Sort(StringComparer.Ordinal);
            return string.Join(",", parts.ToArray());
        }

        private class CertList : List<Certificate>, Certificates
        {
            public new object this[int index] { get { return index >= 0 && index < Count ? base[index] : null; } }
        }

        private class Cert : Certificate
        {
            private readonly X509Certificate2 cert;

            public Cert(X509Certificate2 cert) { this.cert = cert; }

            public string CommonName { get { return cert.GetNameInfo(X509NameType.SimpleName, false); } }
            public string Subject { get { return cert.Subject; } }
            public string Issuer { get { return cert.Issuer; } }
            public string SerialNumber { get { return cert.SerialNumber; } }
            public DateTime ValidFrom { get { return cert.NotBefore; } }
            public DateTime ValidTo { get { return cert.NotAfter; } }

            public string EnvSignFile(string path, int flags) { return Envelope(File.ReadAllBytes(path)); }
            public string Sign(string data) { return Envelope(Encoding.UTF8.GetBytes(data)); }

            private string Envelope(byte[] data)
            {
                RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PrivateKey;
                byte[] signature = rsa.SignData(data, "SHA256");
                byte[] der = cert.RawData;
                byte[] env = new byte[4 + der.Length + signature.Length];
                BitConverter.GetBytes(der.Length).CopyTo(env, 0);
                der.CopyTo(env, 4);
                signature.CopyTo(env, 4 + der.Length);
                return Convert.ToBase64String(env);
            }
        }
    }
}

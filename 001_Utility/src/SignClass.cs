/*
 * Wraps a DS20SignLib signing control whose certificate list is limited by issuer. A caller first
 * picks a current certificate by index or by common name. Info, name, signing and the
 * external-program signature calls then use that certificate and throw when none is chosen.
 * VerifyFile works without a current certificate. SignInfo is a plain string holder whose
 * properties mirror the keys that GetCurCertInfo returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Utility
{
    public class SignClass
    {
        private DS20SignLib.IDS20SignCtl sign = null;
        private DS20SignLib.Certificates certs = null;
        private DS20SignLib.Certificate cur_cert = null;

        /// <summary>
        /// The filter is cleared and given the issuer before Certificates is read, and that
        /// collection stays cached for the object's lifetime.
        /// </summary>
        public SignClass(string strIssuerDn)
        {
            sign = new DS20SignLib.DS20SignCtlClass();
            DS20SignLib.Filter filter = sign.Filter;
            filter.Clear();
            filter.Issuer = strIssuerDn;//指定颁发者
            certs = sign.Certificates;
        }

        public int GetCertsCount()
        {
            return certs.Count;
        }

        /// <summary>
        /// An empty collection throws before indexing. A null entry at the index also throws, so a
        /// successful return is always true.
        /// </summary>
        public bool SetCurrentCert(int index)
        {
            if (!(certs.Count > 0)) throw new Exception("没有找到证书");
            if (certs[index] == null) throw new Exception("指定证书越界");
            cur_cert = (DS20SignLib.Certificate)certs[index];
            return null != cur_cert;
        }

        public bool SetCurrentCert(string commonname)
        {
            if (!(certs.Count > 0)) throw new Exception("没有找到证书");
            // The match on CommonName is exact and case-sensitive, and the first hit wins. An
            // earlier choice is dropped first, so a name that nothing matches gives false.
            cur_cert = null;
            for (int i = 0; i < certs.Count; i++)
            {
                var tempCert = (DS20SignLib.Certificate)certs[i];
                if (tempCert.CommonName == commonname)
                {
                    cur_cert = tempCert;
                    break;
                }
            }
            return null != cur_cert;
        }

        /// <summary> 
        /// 获取CommandName列表
        /// </summary> 
        /// <returns></returns> 
        public string[] GetCommandNameList()
        {
            // Returns null rather than an empty array when no certificate matched the issuer.
            // Otherwise names appear in collection order, which SetCurrentCert(int) indexes.
            int count = certs.Count;
            if (count < 1) return null;

            string[] certnames = new string[count];

            for (int i = 0; i < count; i++)
            {
                certnames[i] = ((DS20SignLib.Certificate)certs[i]).CommonName;
            }
            return certnames;
        }

        /// <summary> 
        /// 获取当前证书的信息
        /// </summary> 
        /// <returns></returns> 
        public Dictionary<string, string> GetCurCertInfo()
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            
            // Always the same six keys. Both dates are formatted as four-digit year, month and day
            // joined by the Chinese characters 年, 月 and 日.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add( "CommonName" , cur_cert.CommonName );
            dic.Add( "Subject" , cur_cert.Subject );
            dic.Add( "Issuer" , cur_cert.Issuer );
            dic.Add( "SerialNumber" , cur_cert.SerialNumber );
            dic.Add( "ValidFrom" , cur_cert.ValidFrom.ToString("yyyy年MM月dd日") );
            dic.Add("ValidTo", cur_cert.ValidTo.ToString("yyyy年MM月dd日"));
 
            return dic;
        }

        /// <summary> 
        /// 获取当前证书名称
        /// </summary> 
        /// <returns></returns> 
        public string GetCurCertName()
        {
            if (cur_cert == null) throw new Exception("没有指定证书");

            string certname = "";

            string tmpSubject = cur_cert.Subject;

            // The subject is split on commas into type=value parts, and the first OU whose
            // trimmed, lower-cased value is neither of the two excluded names wins. For "CN=a,
            // OU=zljca, OU=Dept", the second OU is skipped and "Dept" is returned. It returns ""
            // when no other OU exists. A part without "=" makes IndexOf give -1, so Substring
            // throws.
            string[] tmpSubjectList = tmpSubject.Split(',');
            foreach (string item in tmpSubjectList)
            {
                string tmpType = item.Substring(0, item.IndexOf("="));
                string tmpVal = item.Substring(item.IndexOf("=") + 1);

                if (tmpType.Trim().ToLower() != "ou") continue;

                if (tmpVal.Trim().ToLower() == "zljca" || tmpVal.Trim().ToLower() == "国家知识产权局") continue;
                certname = tmpVal;
                break;
            }

            return certname;
        }

        //签名
        public string SignFile(string path)
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            return cur_cert.EnvSignFile(path, 0);
        }

        //签名验证
        public SignFileReturnClass SignFile(string path, string sign_exe_path, string IssuerDn)
        {
            if (cur_cert == null) throw new Exception("没有指定证书");

            if (!File.Exists(sign_exe_path))
            {
                throw new Exception("签名验证程序文件不存在");
            }

            // Each argument is wrapped in double quotes, with embedded quotes backslash-escaped.
            // This keeps a common name, issuer or path that contains spaces as one argument.
            string fileName = sign_exe_path;
            string args = "\"" + EscapeArg(cur_cert.CommonName) + "\" " +
                          "\"" + EscapeArg(IssuerDn) + "\" " + "\"" + EscapeArg(path) + "\"";

            ProcessStartInfo info = new ProcessStartInfo(fileName, args);
            info.RedirectStandardOutput = true;
            info.RedirectStandardInput = true;
            info.CreateNoWindow = true;
            info.UseShellExecute = false;

            string strOutPut = "";

            try
            {
                // All output is read before WaitForExit, so the child cannot block on a full
                // output pipe while this process waits for it to exit.
                using (var process = Process.Start(info))
                {
                    strOutPut = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }

                if (string.IsNullOrEmpty(strOutPut.Trim()))
                    throw new Exception("没有获取到返回值");

                // The output is taken as a two-character code, one separator character, then the
                // message. For example, "00 done" gives code "00" and message "done".
                string code = strOutPut.Substring(0, 2);
                string msg = strOutPut.Substring(3);

                SignFileReturnClass result = new SignFileReturnClass(code, msg);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //转义命令行参数中的引号
        private static string EscapeArg(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("\"", "\\\"");
        }

        //签名
        public string SignString(string strChars)
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            return cur_cert.Sign(strChars);
        }

        //验证签名
        public bool VerifyFile(string path, string encryptString)
        {
            // The result depends only on whether the control returns a signing certificate for the
            // envelope and file. A null certificate means false.
            DS20SignLib.Certificate cert = (DS20SignLib.Certificate)sign.VerifyEnvFile(encryptString, 0, path);
            if (cert != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }

    /// <summary>
    /// Every field starts as an empty string instead of null. The validity dates are held as text,
    /// like the formatted values in GetCurCertInfo.
    /// </summary>
    public class SignInfo
    {
        #region 变量

        private string commonName = string.Empty;
        private string subject = string.Empty;
        private string issuer = string.Empty;
        private string serialNumber = string.Empty;
        private string validFrom = string.Empty;
        private string validTo = string.Empty;
        #endregion

        #region 属性

        public string CommonName
        {
            get { return commonName; }
            set { commonName = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Issuer
        {
            get { return issuer; }
            set { issuer = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public string ValidFrom
        {
            get { return validFrom; }
            set { validFrom = value; }
        }

        public string ValidTo
        {
            get { return validTo; }
            set { validTo = value; }
        }

        #endregion
    }
}

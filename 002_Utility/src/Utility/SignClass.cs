/*
 * Signs files and strings with a certificate chosen from the DS20SignLib signing control, and
 * verifies file signatures. The constructor limits the control to one issuer and keeps its
 * certificate collection. Callers then pick a current certificate by index or common name before
 * reading its details, checking expiry or signing. Verification goes through the control itself
 * and needs no current certificate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    //检查证书是否过期是很重要的操作
    public class SignClass
    {
        /// <summary>
        /// Signing control created once per instance; the filter and the verification call both go
        /// through it.
        /// </summary>
        private DS20SignLib.IDS20SignCtl sign;
        /// <summary>
        /// Collection taken right after the issuer filter is set; every count, index and name
        /// lookup uses this one object.
        /// </summary>
        private DS20SignLib.Certificates certs;
        /// <summary>
        /// Stays null until a SetCurrentCert call succeeds; the info, expiry and signing methods
        /// throw while it is null.
        /// </summary>
        private DS20SignLib.Certificate cur_cert;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strIssuerDn">颁发商的DN值</param>
        public SignClass(string strIssuerDn)
        {
            sign = new DS20SignLib.DS20SignCtlClass();
            DS20SignLib.Filter flt = (DS20SignLib.Filter)sign.Filter;

            // The filter is cleared and given the issuer before Certificates is read, so the kept
            // collection is the one taken after filtering.
            flt.Clear();
            flt.Issuer = strIssuerDn;
            certs = sign.Certificates;
        }
        /// <summary>
        /// 获取证书数量
        /// </summary>
        /// <returns></returns>
        public int GetCertsCount()
        {
            return certs.Count;
        }
        /// <summary>
        /// 通过索引设置当前证书
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool SetCurrentCert(int index)
        {
            if (certs.Count <= 0) throw new Exception("没有找到证书");
            // Only a null entry is turned into the out-of-range message; what the indexer does
            // with an index outside the collection depends on the control.
            if (certs[index] == null) throw new Exception("指定证书越界");
            cur_cert = (DS20SignLib.Certificate)certs[index];
            if (cur_cert != null) return true;
            return false;
        }
        /// <summary>
        /// 通过证书的用户姓名设置当前证书
        /// </summary>
        /// <param name="commonname"></param>
        /// <returns></returns>
        public bool SetCurrentCert(string commonname)
        {
            if (certs.Count <= 0) throw new Exception("没有找到证书");
            // An earlier selection is dropped first, so a name that no certificate has gives false.
            cur_cert = null;
            for (int i = 0; i < certs.Count; i++)
            {
                DS20SignLib.Certificate _cert = (DS20SignLib.Certificate)certs[i];
                // Exact, case-sensitive match; with duplicate common names the first one in
                // collection order is chosen.
                if (_cert.CommonName == commonname)
                {
                    cur_cert = _cert;
                    break;
                }
            }
            if (cur_cert != null) return true;
            return false;
        }
        /// <summary>
        /// 获取证书用户姓名列表
        /// </summary>
        /// <returns></returns>
        public string[] GetCommandNameList()
        {
            int ncount = certs.Count;
            // Returns null, not an empty array, when there is no certificate, so callers must
            // check for null.
            if (ncount <= 0) return null;

            string[] list = new string[ncount];
            for (int i = 0; i < ncount; i++)
            {
                list[i] = ((DS20SignLib.Certificate)certs[i]).CommonName;
            }
            return list;
        }
        /// <summary>
        /// 获取当前证书数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCurCertInfo()
        {
            if (cur_cert == null) throw new Exception("没有指定证书");

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("CommonName", cur_cert.CommonName);
            dic.Add("Subject", cur_cert.Subject);
            dic.Add("Issuer", cur_cert.Issuer);
            dic.Add("SerialNumber", cur_cert.SerialNumber);
            // Both dates come back as display text with a four-digit year and two-digit month and
            // day followed by Chinese unit characters, not as parseable values.
            dic.Add("ValidFrom", cur_cert.ValidFrom.ToString("yyyy年MM月dd日"));
            dic.Add("ValidTo", cur_cert.ValidTo.ToString("yyyy年MM月dd日"));
            return dic;
        }
        /// <summary>
        /// 当前证书是否过期
        /// </summary>
        /// <returns></returns>
        public bool IsVaild()
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            // Only the end of the validity period is compared, against local time; a ValidTo equal
            // to now still counts as valid.
            return cur_cert.ValidTo >= DateTime.Now;
        }
        /// <summary>
        /// 签名文件
        /// </summary>
        /// <param name="path">被签名的文件全途径</param>
        /// <returns></returns>
        public string SignFile(string path)
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            // The returned envelope string is the whole signature result; the console program
            // treats null or empty as a failed signing.
            return cur_cert.EnvSignFile(path, 0);
        }
        /// <summary>
        /// 签名字符串
        /// </summary>
        /// <param name="strChars"></param>
        /// <returns></returns>
        public string SignString(string strChars)
        {
            if (cur_cert == null) throw new Exception("没有指定证书");
            return cur_cert.Sign(strChars);
        }
        /// <summary>
        /// 验证签名是否正确
        /// </summary>
        /// <param name="path">被验证的文件全途径</param>
        /// <param name="encryptString">加密签名字符串</param>
        /// <returns>签名正确返回 true</returns>
        public bool VerifyFile(string path, string encryptString)
        {
            // Uses the control rather than cur_cert, so it works without a current certificate; a
            // non-null signer certificate means success.
            DS20SignLib.Certificate cert = sign.VerifyEnvFile(encryptString, 0, path);
            //签名正确返回 signCert 否则返回 null
            if (cert != null)
            {
                return true;
            }
            else
                return false;
        }
    }
}

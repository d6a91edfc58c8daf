/*
 * Command-line tool that signs one file with a named certificate from a given issuer and writes a
 * single coded result to the console without a newline. Each exit path writes a two-digit code, a
 * colon and text; code 00 is followed by the signature.
 */
using System;
using System.IO;

namespace testsign
{
    class Program
    {
        static void Main(string[] args)
        {
            // Arguments are read in fixed order: certificate common name, issuer DN, file path.
            if (args.Length < 3)
            {
                Console.Write("11:参数传递错误");
                return;                
            }
            string certname = args[0];
            string issuer = args[1];
            string path = args[2];

            if (!File.Exists(path))
            {
                Console.Write("12:被验证文件不存在");
                return;
            }

            

            try
            {
                // Steps run in the order the class needs: construct with issuer, select the
                // certificate, check expiry, then sign.
                Utility.SignClass mySign = new Utility.SignClass(issuer);
                if (!mySign.SetCurrentCert(certname))
                {
                    Console.Write("13:选择证书失败");
                    return;
                }

                if (!mySign.IsVaild())
                {
                    Console.Write("14:证书过期");
                    return;
                }

                string env = mySign.SignFile(path);
                if (string.IsNullOrEmpty(env))
                {
                    Console.Write("01:签名失败");
                }
                else
                {
                    Console.Write("00:" + env);
                }
                return;
            }
            catch (Exception e)
            {
                // Any exception from the signing control or the class is reported as code 99 with
                // its message.
                Console.Write("99:" + e.Message);
                return;
            }
        }
    }
}

/*
 * Unlocks entries of the older package format by trying candidate keys. TestPackPwd sets one key
 * as the ZipFile password and asks SetPwdOfZipEnt whether the entry opens. TestPack2 walks the
 * caller's key list, then a built-in list, and hands the working key back through its ref
 * parameters. IsMain recognizes the main entry by name.
 */
using RaldaZa.Engine.Core;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using System;
using System.Collections.Generic;
using System.Text;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class OldJjPkgLoader
    {
        private static readonly byte[][] MyKeys;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TestPackPwd(ZipFile zip, ZipEntry entry, byte[] pwdBytes)
        {
            if ((zip == null) || (entry == null) || (pwdBytes == null))
            {
                return false;
            }
            // Encoding.Default turns the bytes into the password, so the resulting string depends
            // on the platform's default encoding. The password stays set on the zip even when the
            // test fails.
            zip.Password = Encoding.Default.GetString(pwdBytes, 0, pwdBytes.Length);
            return SetPwdOfZipEnt(zip, entry);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TestPack2(ZipFile zip, ZipEntry zipEntry, ref byte[] keyBytes, ref IList<byte[]> keyList)
        {
            int num;
            if ((zipEntry == null) || (zip == null))
            {
                return false;
            }
            // With no cached key, the caller's list is tried first. keyList must then be non-null,
            // since its Count is read.
            if (keyBytes == null)
            {
                num = 0;
                while (num < keyList.Count)
                {
                    if (TestPackPwd(zip, zipEntry, keyList[num]))
                    {
                        keyBytes = keyList[num];
                        return true;
                    }
                    num += 1;
                }
                // For example, if the caller's list is empty and the fourth built-in key opens the
                // entry, keyBytes ends as that key and later calls succeed on their first test.
                var arrayDeclaration = new byte[8][];
                arrayDeclaration[0] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_0");
                arrayDeclaration[1] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_1");
                arrayDeclaration[2] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_2");
                arrayDeclaration[3] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_3");
                arrayDeclaration[4] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_4");
                arrayDeclaration[5] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_5");
                arrayDeclaration[6] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_6");
                arrayDeclaration[7] = Encoding.ASCII.GetBytes("ZIP_PASSWORD_PLACEHOLDER_7");
                // keyBytes is still null here, so the test below fails and the new list is
                // searched.
                keyList = arrayDeclaration;
            }
            if (!TestPackPwd(zip, zipEntry, keyBytes))
            {
                // The cached key is missing or failed; the first list entry that unlocks the entry
                // becomes the new cached key.
                num = 0;
                while (num < keyList.Count)
                {
                    if (TestPackPwd(zip, zipEntry, keyList[num]))
                    {
                        keyBytes = keyList[num];
                        zip.Password = Encoding.Default.GetString(keyBytes, 0, keyBytes.Length);
                        return SetPwdOfZipEnt(zip, zipEntry);
                    }
                    num += 1;
                }
                return false;
            }
            // Reached only when the cached key already unlocked the entry in the test above.
            zip.Password = Encoding.Default.GetString(keyBytes, 0, keyBytes.Length);
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsMain(string name, string comment)
        {
            // Only the name decides, compared case-insensitively, so qxmlmain.XML also matches.
            return (string.Compare(name, "QXMLMain.xml", true) == 0);
        }
    }
}

/*
 * Defines processors that encode and decode configuration bytes. The abstract base returns null
 * from both methods, so DefaultCfgProc, which Current hands out, yields null. CfgProc15 and
 * CfgProc15_2 pass the data to the native library that matches the process bitness. CfgProc15 adds
 * a leading zero byte to its encoded output, and both subclasses drop the first byte before
 * decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public abstract class CfgProcessor : ICfgEncoder, ICfgDecoder
    {
        /// <summary>
        /// Each read creates a new DefaultCfgProc, so no instance is shared between callers.
        /// </summary>
        public static CfgProcessor Current
        {
            get { return new DefaultCfgProc(); }
        }

        public virtual byte[] Decode(byte[] input)
        {
            return null;
        }

        public virtual byte[] Encode(byte[] data)
        {
            return null;
        }
    }

    public class DefaultCfgProc : CfgProcessor
    {
        public DefaultCfgProc():base()
        {
            
        }
    }

    public class CfgProc15 : CfgProcessor
    {
        public override byte[] Encode(byte[] data)
        {            
            byte[] encodeData = null;
            // A process can only load a native DLL of its own bitness, and DllImport binds on the
            // first call, so only the matching library is ever loaded.
            if (Environment.Is64BitProcess)
                encodeData = Cxvlib64.CallFunc5(data);
            else
                encodeData = Cxvlib32.CallFunc5(data);

            if (encodeData != null)
            {
                List<byte> buffer = new List<byte>();
                // Leading zero byte: native output {a,b,c} is stored as {0,a,b,c}, and Decode
                // removes it again.
                buffer.Add((byte)0);
                buffer.AddRange(encodeData);
                return buffer.ToArray();
            }
            return null;
        }

        public override byte[] Decode(byte[] input)
        {
            // Input must hold at least one byte; an empty array gives a length of -1, and the
            // allocation throws.
            byte[] buffer2 = new byte[input.Length-1]; // 去掉第一个字节
            Buffer.BlockCopy(input, 1, buffer2, 0, input.Length-1);
            if (Environment.Is64BitProcess)
                return Cxvlib64.CallFunc4(buffer2);
            return Cxvlib32.CallFunc4(buffer2);

        }
    }

    public class CfgProc15_2 : CfgProcessor
    {
        public override byte[] Encode(byte[] data)
        {
            byte[] encodeData = null;
            if (Environment.Is64BitProcess)
                encodeData = Cxvlib64.CallFunc2(data);
            else
                encodeData = Cxvlib32.CallFunc2(data);

            if (encodeData != null)
            {
                List<byte> buffer = new List<byte>();
                buffer.AddRange(encodeData);
                return buffer.ToArray();
            }
            return null;
        }

        public override byte[] Decode(byte[] input)
        {
            byte[] buffer2 = new byte[input.Length-1]; // 去掉第一个字节
            // Bytes 1..n are copied, so {0,a,b,c} reaches the native decoder as {a,b,c}.
            Buffer.BlockCopy(input, 1, buffer2, 0, input.Length-1);
            if (Environment.Is64BitProcess)
                return Cxvlib64.CallFunc3(buffer2);
            return Cxvlib32.CallFunc3(buffer2);
        }
    }
}

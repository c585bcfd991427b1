/*
 * Loads a native module when constructed and exposes its DeProject export, which takes a source
 * file path and a destination file path and returns an int status. When no path is given, a
 * default module name is used. The export address is looked up on every DeProject call, so calls
 * must come before Dispose frees the module; Dispose resets the handle so the module is freed only
 * once.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core.Security
{
	/// <summary>
	/// DeProjectDll 的摘要说明。
	/// </summary>
	public class DeGcZjProjectDll:IDisposable
	{
        /// <summary>
        /// Path the module was loaded from, kept for the lifetime of the object.
        /// </summary>
        readonly string _dllFilePath;
        /// <summary>
        /// Zero once Dispose has freed the module.
        /// </summary>
        int _hModule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DeGcZjProjectDll(string dllFilePath = ""){
            // A null or empty argument falls back to the default module name.
            if (string.IsNullOrEmpty(dllFilePath)){
                dllFilePath = "lib.DeGcZjProject.dll";
            }

            _dllFilePath = dllFilePath;
            _hModule = DllFreeLibrary.LoadDll(dllFilePath);
        }

        /// <summary>
        /// Uses the default platform calling convention and string marshalling, and both file paths
        /// are passed as native strings.
        /// </summary>
        private delegate int DelegateDeProject(string aSourceFile, string aDestFile);

        /// <summary>
        /// 解密工程文件
        /// </summary>
        /// <param name="aSourceFile">加密工程文件</param>
        /// <param name="aDestFile">解密后工程文件</param>
        /// <returns>大于0表示成功 0失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int DeProject(string aSourceFile, string aDestFile){
            // nameof(DeProject) evaluates to "DeProject", so the method name is also the export
            // name that is looked up; renaming the method changes which export is searched for.
            var pFunc = DllFreeLibrary.GetFunction(_hModule, nameof(DeProject));
            var customeCbacl = (DelegateDeProject)Marshal.GetDelegateForFunctionPointer((IntPtr)pFunc, typeof(DelegateDeProject));
            // Per the doc comment, a value above 0 means success and 0 means failure; the value is
            // returned unchanged.
            int intRetVal = customeCbacl(aSourceFile, aDestFile);
			//返回错误代码值
			return intRetVal;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
        {
            if (_hModule != 0){
                // The handle is reset after freeing, so repeated Dispose calls do nothing.
                var bool1 = DllFreeLibrary.FreeModDll(_hModule);
                _hModule = 0;
            }
        }
	}
}

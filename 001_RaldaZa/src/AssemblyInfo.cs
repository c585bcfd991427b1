using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 有关程序集的常规信息通过下列特性集
// 控制。更改这些特性的值可修改与程序集关联的
// 信息。

[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCopyright("版权所有(C) 2015-2026")]
[assembly: AssemblyDefaultAlias("quarorio")]
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyDescription("mirarel")]
[assembly: AssemblyFileVersion("26.9.4.0")]
[assembly: AssemblyTitle("mirarel(x64)")]
[assembly: AssemblyVersion("26.9.4.0")]
[assembly: ComVisible(false)]

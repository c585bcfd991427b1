using System;
using System.Collections.Generic;
using System.Linq;
using RazorEngine.Compilation;
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Templating;
using RazorEngine.Configuration;

using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Security;
using System.Security.Policy;
using System.Collections;
using QB.Core;
using QB.Core.Common;

namespace QB.Core.Common
{
    [ComVisible(false)]
    public static class RzUtils
    {
        /// <summary>
        /// 创建沙箱环境
        /// </summary>
        /// <param name="permissions"></param>
        /// <returns></returns>
        internal static AppDomain SandboxCreator(IEnumerable<IPermission> permissions)
        {
            //设置申请权限
            var permissionSet = new PermissionSet(PermissionState.None);
            foreach (var permission in permissions)
                permissionSet.AddPermission(permission);//添加权限

            //设置沙箱执行目录
            var path = System.AppDomain.CurrentDomain.BaseDirectory;
            var appBase = string.IsNullOrEmpty(path) ? path : path;

            // The sandbox uses the host's base directory as its application base, so assembly
            // probing sees the same files.
            var info = new AppDomainSetup
            {
                ApplicationBase = appBase
            };

            //获取应用程序域创建之前应用于当前应用程序域的证据
            var evidence = AppDomain.CurrentDomain.Evidence;
            //创建应用程序域
            // RazorEngine and its Razor parser are loaded with full trust, as the engine needs to
            // compile templates inside the sandbox.
            var domain = AppDomain.CreateDomain("SandBoxDomain", evidence, info, permissionSet,
                typeof(IsolatedRazorEngineService).Assembly.Evidence.GetHostEvidence<StrongName>(),
                typeof(System.Web.Razor.RazorTemplateEngine).Assembly.Evidence.GetHostEvidence<StrongName>());

            return domain;
        }

        /// <summary>
        /// 加载程序域
        /// </summary>
        /// <param name="act"></param>
        public static void RunWith(Action<IRazorEngineService> act)
        {
            //在沙箱程序域中创建隔离的模板服务
            using (var service = IsolatedRazorEngineService.Create(new ReferenceResolverConfigCreator(),
                () => SandboxCreator(SecurityManager.GetStandardSandbox(new Evidence(new EvidenceBase[] { new Zone(SecurityZone.Internet) }, null)).Cast<IPermission>())))
            {
                //执行
                act(service);
            }
        }
        /// <summary>
        /// IsolatedRazorEngineService hands this creator into the sandbox domain, which is why it
        /// is marked serializable.
        /// </summary>
        [Serializable]
        public class ReferenceResolverConfigCreator : IsolatedRazorEngineService.IConfigCreator
        {
            public ITemplateServiceConfiguration CreateConfiguration()
            {
                //We're going to override the ReferenceResolver
                //with our own version so that we can determine what assemblies referenced
                //apart from the Template.dll assembly created by Razor it regenerates
                //the assembly with the dynamic type .
                //自己实现抽象类继承IReferenceResolver接口，这样就可以动态地加载所用用到的程序集了
                var config = new TemplateServiceConfiguration
                {
                    ReferenceResolver = new MyReferenceResolver()
                };

                return config;
            }
        }

        /// <summary>
        /// 自定义引用  解决引用问题
        ///自己实现抽象类继承IReferenceResolver接口，这样就可以动态地加载所用用到的程序集了
        /// </summary>
        [Serializable]
        public class MyReferenceResolver : IReferenceResolver
        {
            public IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null)
            {
                // Returns the assemblies loaded in the current domain together with the
                // included assemblies, if any are given.
                return new UseCurrentAssembliesReferenceResolver().GetReferences(context, includeAssemblies ?? Enumerable.Empty<CompilerReference>());
            }
        }
    }
}

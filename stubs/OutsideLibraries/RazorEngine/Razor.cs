// Stand-in for RazorEngine (Razor.Parse, the isolated service and its configuration types): renders a template
// with its model in-process through TemplateRenderer, which reads the subset of Razor syntax described there.
// Razor's RazorTemplateEngine is here only to name Razor's assembly.
using System;
using System.Collections.Generic;
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Configuration;
using RazorEngine.Templating;

namespace RazorEngine
{
    /// <summary>RazorEngine's static entry point (3.x).</summary>
    public static class Razor
    {
        /// <summary>Renders the template with the model; cacheName only names the template.</summary>
        public static string Parse(string razorTemplate, object model, string cacheName) => TemplateRenderer.Render(razorTemplate, model);

        public static string Parse(string razorTemplate, object model) => TemplateRenderer.Render(razorTemplate, model);

        public static string Parse(string razorTemplate) => TemplateRenderer.Render(razorTemplate, null);
    }
}

namespace RazorEngine.Templating
{
    /// <summary>A service that renders templates.</summary>
    public interface IRazorEngineService : IDisposable
    {
        string RunCompile(string templateSource, string name, Type modelType = null, object model = null);
    }

    /// <summary>
    /// RazorEngine's service that compiles templates inside a sandbox AppDomain. The stand-in compiles no code (its
    /// renderer only reads members of the model), so it renders in the calling domain and creates no sandbox.
    /// </summary>
    public sealed class IsolatedRazorEngineService : IRazorEngineService
    {
        /// <summary>Makes the configuration inside the sandbox.</summary>
        public interface IConfigCreator
        {
            ITemplateServiceConfiguration CreateConfiguration();
        }

        private readonly ITemplateServiceConfiguration _configuration;

        private IsolatedRazorEngineService(ITemplateServiceConfiguration configuration)
        {
            _configuration = configuration;
        }

        public static IsolatedRazorEngineService Create(IConfigCreator configCreator, Func<AppDomain> appDomainFactory)
            => new IsolatedRazorEngineService(configCreator?.CreateConfiguration());

        public static IsolatedRazorEngineService Create() => new IsolatedRazorEngineService(null);

        public string RunCompile(string templateSource, string name, Type modelType = null, object model = null)
            => TemplateRenderer.Render(templateSource, model);

        public void Dispose()
        {
        }
    }
}

namespace RazorEngine.Configuration
{
    public interface ITemplateServiceConfiguration
    {
        IReferenceResolver ReferenceResolver { get; }
    }

    public class TemplateServiceConfiguration : ITemplateServiceConfiguration
    {
        /// <summary>Names the assemblies a compiled template may use (the stand-in compiles none).</summary>
        public IReferenceResolver ReferenceResolver { get; set; }
    }
}

namespace RazorEngine.Compilation
{
    /// <summary>What a template is compiled for: its class name and model type.</summary>
    public class TypeContext
    {
        public string ClassName { get; set; }
        public Type ModelType { get; set; }
    }
}

namespace RazorEngine.Compilation.ReferenceResolver
{
    /// <summary>An assembly a compiled template references, by file.</summary>
    public class CompilerReference
    {
        public string File { get; }

        protected CompilerReference(string file)
        {
            File = file;
        }

        public static CompilerReference From(string file) => new CompilerReference(file);
    }

    public interface IReferenceResolver
    {
        IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null);
    }

    /// <summary>Names every assembly loaded from a file in the current domain, then the included ones.</summary>
    public class UseCurrentAssembliesReferenceResolver : IReferenceResolver
    {
        public IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (!assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location))
                    yield return CompilerReference.From(assembly.Location);
            foreach (var reference in includeAssemblies ?? new CompilerReference[0])
                yield return reference;
        }
    }
}

namespace System.Web.Razor
{
    /// <summary>Razor's template engine (Microsoft.AspNet.Razor), which RazorEngine parses templates with.</summary>
    public class RazorTemplateEngine
    {
    }
}

// Stands in for Silverlight's XAML build step.
using System.Linq;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlGenerator;

[Generator]
public class XamlGenerator : IIncrementalGenerator
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    public void Initialize(IncrementalGeneratorInitializationContext context)
    {
        var files = context.AdditionalTextsProvider.Where(file => file.Path.EndsWith(".xaml"))
            .Combine(context.CompilationProvider.Combine(context.AnalyzerConfigOptionsProvider));
        context.RegisterSourceOutput(files, (output, item) =>
        {
            var (file, (compilation, options)) = item;
            options.GlobalOptions.TryGetValue("build_property.projectdir", out var folder);
            var root = XDocument.Parse(file.GetText().ToString()).Root;
            var name = (string)root.Attribute(X + "Class");
            if (name == null) return;
            var dot = name.LastIndexOf('.');
            var path = file.Path.Substring(folder.Length).Replace('\\', '/');
            var code = "using System; using System.Windows; using System.Windows.Controls; using System.Windows.Media.Animation; "
                + $"using System.Windows.Shapes; namespace {name.Substring(0, dot)} {{ partial class {name.Substring(dot + 1)} {{\n";
            foreach (var element in root.Descendants().Where(e => e.Attribute(X + "Name") != null))
            {
                var space = element.Name.NamespaceName.Split(':', ';');
                var type = space[0] == "clr-namespace" ? "global::" + space[1] + "." : "";
                code += $"internal {type}{element.Name.LocalName} {element.Attribute(X + "Name").Value};\n";
            }
            // The generated InitializeComponent only calls LoadComponent, without the load-once
            // guard and FindName lookups of Silverlight's generated code; here LoadComponent sets
            // the named fields itself.
            code += "public void InitializeComponent() { Application.LoadComponent(this, "
                + $"new Uri(\"/{compilation.AssemblyName};component/{path}\", UriKind.Relative)); }} }} }}\n";
            output.AddSource(name + ".g.cs", code);
        });
    }
}

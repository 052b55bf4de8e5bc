// Plays GeneXus's part: gets a template from the factory, fills its properties and renders it.
// Usage: dotnet run --project example -- TemplateName Property=value ...
using System;
using System.Xml;
using Artech.Helper;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using Artech.TemplateEngine;

// Per the tests, a name the factory doesn't know gives null rather than throwing.
Template template = TemplatesClassesFactory.GetTemplateInstance(args.Length > 0 ? args[0] : "");
if (template == null) {
	Console.Error.WriteLine("Unknown template: " + (args.Length > 0 ? args[0] : "(none)"));
	return 1;
}
ITemplateInterface instance = (ITemplateInterface)template;
for (int i = 1; i < args.Length; i++) {
	// Every argument after the first needs an '='. Without one, IndexOf gives -1 and Substring
	// throws.
	string name = args[i].Substring(0, args[i].IndexOf('='));
	// The split is at the first '=' only, so "Node=a=b.xml" gives the text "a=b.xml".
	string text = args[i].Substring(name.Length + 1);
	// The name must be a declared property. Otherwise Find returns null and reading Type throws.
	Type type = instance.PropertiesObject.Properties.Find(spec => spec.Name == name).Type;
	object value = text;
	if (type.IsEnum) {
		value = Enum.Parse(type, text);
	} else if (type == typeof(XmlNode)) {
		XmlDocument document = new XmlDocument();
		// For XmlNode properties the text is a file path or URL, and its root element is stored.
		document.Load(text);
		value = document.DocumentElement;
	} else if (type == typeof(PatternInstance)) {
		value = new PatternInstance { Name = text };
	}
	instance.PropertiesObject[name] = value;
}
instance.RenderCode(Console.Out);
instance.DisposeDomain();
return 0;

// Stand-in for GeneXus's assemblies: the templates' base class and the interfaces through which the host calls them.
using System.IO;
using Artech.Helper;

namespace Artech.TemplateEngine {
	public class Template {
		protected void Write(TextWriter writer, string text) {
			writer.Write(text);
		}
	}
}

namespace Artech.Template.Base {
	public interface ITemplateInterface {
		PropertyTable PropertiesObject { get; set; }
		void CreateEmptyPropertiesTable();
		void RenderCode(TextWriter writer);
		void DisposeDomain();
	}

	public interface ITemplateInfoInterface {
		string DirectoryName { get; set; }
		string LanguageString { get; set; }
		string Description { get; set; }
		string TargetLanguage { get; set; }
	}
}

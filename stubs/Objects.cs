// Stand-in for GeneXus's assemblies: the knowledge base's objects, as far as the templates use them.
namespace Artech.Packages.Patterns.Objects {
	public class PatternInstance {
		public string Name { get; set; }
	}
}

// Stand-in for GeneXus's assemblies: the knowledge base's objects, as far as the templates use them.
namespace Artech.Udm.Framework {
	public class Entity {
		public string Name { get; set; }
	}
}

namespace Artech.Architecture.Common.Objects {
	public class KBObject : Artech.Udm.Framework.Entity {
	}
}

namespace Artech.Packages.Patterns.Objects {
	public class PatternInstance : Artech.Architecture.Common.Objects.KBObject {
	}
}

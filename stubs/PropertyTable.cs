// Stand-in for GeneXus's assemblies: the property table through which the host fills a template.
using System;
using System.Collections.Generic;

namespace Artech.Helper {
	public class PropertySpec {
		public PropertySpec(string name, Type type, string category, string description) {
			Name = name;
			Type = type;
		}

		public string Name { get; }
		public Type Type { get; }
	}

	public class PropertyTable {
		private Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

		public object this[string name] {
			get { return m_Values.TryGetValue(name, out object value) ? value : null; }
			set { m_Values[name] = value; }
		}
	}
}

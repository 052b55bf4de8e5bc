/*
 * A template that writes a Start event for a parameter request object. The host fills its
 * PropertyTable by name, and the typed properties read and cast those entries. RenderCode wraps
 * three blocks between Event Start and EndEvent lines: the instance reference, the security code
 * and the back-link history calls. Each block is a separate template that is given only the
 * properties it uses.
 */
using System;
using System.Xml;
using System.IO;
using System.ComponentModel;
using Artech.Helper;
using Artech.Template.Base;

using Artech.Packages.Patterns.Objects;
using PuntoExe.Patterns.PXTools.Helper;

namespace Artech.TemplateEngine {
	[Serializable()]
	public class ParameterEvents: Template, ITemplateInterface, ITemplateInfoInterface {
		/// <summary>
		/// Each instance starts with a table that declares the four properties but holds no values,
		/// so the readers return null until the host sets them.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
        public ParameterEvents() { }

		#region Properties to describe the Template
			/// <summary>
			/// These descriptive values are static, so a setter called on any instance changes them
			/// for every instance.
			/// </summary>
			private static string myDirectoryName = @"P:\Patterns\Northwind\5.0\for Fabrikam\DktCompiler\PXParameterRequest\";
		public virtual string DirectoryName {
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

        
		public static string myLanguageString = "C#";
		public virtual string LanguageString {
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		
		public static string myDescription = "Parameter Request Events";
		public virtual string Description {
			get { return myDescription; }
			set { myDescription = value; }
		}

		
		public static string myTargetLanguage = "GX";
		public virtual string TargetLanguage {
			get { return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}
		#endregion
		
		#region Variables Area to use in the Designing Surface 
		public virtual PropertyTable PropertiesObject {
			get { return m_Properties; }
			set { m_Properties = value; }
		}
		#endregion
		
		#region Propierties
		[Description("")]
		public virtual PatternInstance PatternInstance {
			get { return (PatternInstance)m_Properties["PatternInstance"]; }
			set { m_Properties["PatternInstance"] = value; }
		}
		
		[Description("")]
		public virtual XmlNode Node {
			get { return (XmlNode)m_Properties["Node"]; }
			set { m_Properties["Node"] = value; }
		}
		
		[Description("")]
		public virtual Global.ObjType ObjType {
			// An unset entry is null, and unboxing null into an enum throws, so ObjType and
			// Platform must be set before rendering.
			get { return (Global.ObjType)m_Properties["ObjType"]; }
			set { m_Properties["ObjType"] = value; }
		}
		
		[Description("")]
		public virtual Global.Platform Platform {
			get { return (Global.Platform)m_Properties["Platform"]; }
			set { m_Properties["Platform"] = value; }
		}
		#endregion
		
		/// <summary>
		/// Replaces the table with a fresh one that is declared but empty, which discards every
		/// value set so far.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable() {
			m_Properties = CreatePropertiesTable();
		}
		

		public virtual void RenderCode(TextWriter writer) {

			Write(writer, "Event Start\r\n");
			// The blocks write in this order: reference, then security, then recent link.
			ReferenceBlock reference = new ReferenceBlock();
			reference.PatternInstance = PatternInstance;
			reference.RenderCode(writer);
			SecurityBlock security = new SecurityBlock();
			security.ObjType = ObjType;
			security.Platform = Platform;
			security.RenderCode(writer);
			RecentLinkBlock recentLink = new RecentLinkBlock();
			recentLink.Node = Node;
			recentLink.ObjType = ObjType;
			recentLink.RenderCode(writer);
			Write(writer, "EndEvent\r\n");
		}
			
		
		
		/// <summary>
		/// Holds nothing to release, though the example host still calls it after rendering.
		/// </summary>
		public virtual void DisposeDomain() {
		}
		
		private static PropertyTable CreatePropertiesTable() {
			PropertyTable properties = new PropertyTable();
			PropertySpec propSpec = new PropertySpec("PatternInstance", typeof(PatternInstance), "", "");
			properties.Properties.Add(propSpec);
			propSpec = new PropertySpec("Node", typeof(XmlNode), "", "");
			properties.Properties.Add(propSpec);
			propSpec = new PropertySpec("ObjType", typeof(Global.ObjType), "", "");
			properties.Properties.Add(propSpec);
			propSpec = new PropertySpec("Platform", typeof(Global.Platform), "", "");
			properties.Properties.Add(propSpec);
			return properties;
		}
		
	}
}

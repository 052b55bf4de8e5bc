/*
 * Generates the context-variable initialization section of a template's output. RenderCode reads
 * the context-variable nodes configured for the Platform property and emits one call line per
 * node. Platform lives in a per-instance property table that CreatePropertiesTable seeds, while
 * the four descriptive strings are static fields shared by every instance.
 */
using System;
using System.Xml;
using System.IO;
using System.ComponentModel;
using Artech.Helper;
using Artech.Template.Base;



namespace Artech.TemplateEngine {
	[Serializable()]
	public class ContextBlock: Template, ITemplateInterface, ITemplateInfoInterface {
		/// <summary>
		/// Each instance gets its own table from CreatePropertiesTable, and typed properties such
		/// as Platform read and write its entries by name.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
        public ContextBlock() { }

		#region Properties to describe the Template
			/// <summary>
			/// The descriptive properties below wrap static fields, so setting one through any
			/// instance changes it for every instance of this class. They are kept apart from the
			/// property table.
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

		
		public static string myDescription = "Security Block for Objects";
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
		public virtual PuntoExe.Patterns.PXTools.Helper.Global.Platform Platform {
			get { return (PuntoExe.Patterns.PXTools.Helper.Global.Platform)m_Properties["Platform"]; }
			set { m_Properties["Platform"] = value; }
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable() {
			// Replaces the table with a fresh one holding only the Platform spec, which discards
			// values set earlier. Code that fetched the old table through PropertiesObject still
			// holds that old table.
			m_Properties = CreatePropertiesTable();
		}
		

		public virtual void RenderCode(TextWriter writer) {

			// The header is written only before the first node, so an empty node list produces no
			// output at all.
			bool bHeader = true;
			foreach (XmlNode current in PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.Config.ContextVariables(Platform)) {
				if (bHeader) {
						Write(writer, "\r\n	");
						Write(writer, "// Context Variables Initialization.\r\n");
					bHeader = false;
				}
				Write(writer, "	");
				// Example: a node with LoadProcedure P1 and Name &A yields a tab, then
				// P1.Call(&A), then a line break. A node lacking either child element makes
				// SelectSingleNode return null, and reading InnerText then throws.
				Write(writer, current.SelectSingleNode("LoadProcedure").InnerText);
				Write(writer, ".Call(");
				Write(writer, current.SelectSingleNode("Name").InnerText);
				Write(writer, ")\r\n");
			}
		}
			
		
		
		public virtual void DisposeDomain() {
		}
		
		private static PropertyTable CreatePropertiesTable() {
			PropertyTable properties = new PropertyTable();
			PropertySpec propSpec = new PropertySpec("Platform", typeof(PuntoExe.Patterns.PXTools.Helper.Global.Platform), "", "");
			properties.Properties.Add(propSpec);
			return properties;
		}
		
	}
}

/*
 * Emits an optional header comment block that names the pattern instance and the generation time.
 * RenderCode checks the GenerateInstanceReference template setting and writes nothing unless it is
 * true. The reported PatternInstance is stored in a per-instance property table seeded by
 * CreatePropertiesTable, while the descriptive strings are static fields shared by all instances.
 */
using System;
using System.IO;
using System.ComponentModel;
using Artech.Helper;
using Artech.Template.Base;


using PuntoExe.Patterns.PXTools.Helper;
using Artech.Packages.Patterns.Objects;


namespace Artech.TemplateEngine {
	[Serializable()]
	public class ReferenceBlock: Template, ITemplateInterface, ITemplateInfoInterface {
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
        public ReferenceBlock() { }

		#region Properties to describe the Template
			/// <summary>
			/// Because these fields are static, setting a descriptive property on one instance
			/// changes it for every instance.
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
		public virtual PatternInstance PatternInstance {
			get { return (PatternInstance)m_Properties["PatternInstance"]; }
			set { m_Properties["PatternInstance"] = value; }
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable() {
			m_Properties = CreatePropertiesTable();
		}
		

		public virtual void RenderCode(TextWriter writer) {
			// The setting is lowered before the comparison, so any casing of true enables the
			// block. Any other value leaves the output empty.
			if (GlobalConfigGeneral.Config.Template("GenerateInstanceReference").ToLower() == "true") {
				Write(writer, "	");
				Write(writer, "/*\r\n		Instance....: ");
				// A null instance leaves the Instance line blank instead of failing.
				Write(writer, PatternInstance != null ? PatternInstance.Name : "");
				Write(writer, "\r\n		");
				Write(writer, "Generated on: ");
				// DateTime.Now gives local time in the current culture's format, so the header
				// text changes between runs and between machines.
				Write(writer, DateTime.Now.ToString());
				Write(writer, "\r\n		");
				Write(writer, "Pattern.....: PX Parameter Request\r\n		By..........: PXTools (Northwind Advisors)\r\n		Reference...: www.northwind.example\r\n	*/\r\n");
			}
		}
			
		
		
		public virtual void DisposeDomain() {
		}
		
		/// <summary>
		/// Registers the single PatternInstance entry that the typed property reads and writes by
		/// name.
		/// </summary>
		private static PropertyTable CreatePropertiesTable() {
			PropertyTable properties = new PropertyTable();
			PropertySpec propSpec = new PropertySpec("PatternInstance", typeof(PatternInstance), "", "");
			properties.Properties.Add(propSpec);
			return properties;
		}
		
	}
}

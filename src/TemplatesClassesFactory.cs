/*
 * Maps a template name to a new instance of the matching template class. The private constructor
 * leaves the static method as the only entry point.
 */
using System;

using Artech.Template.Base;

namespace Artech.TemplateEngine
{
	[Serializable()]
	public class TemplatesClassesFactory
	{
		private TemplatesClassesFactory(){}
		
		/// <summary>
		/// Names must match exactly, including case. Each call returns a new object, and an unknown
		/// or null name returns null.
		/// </summary>
		public static Template GetTemplateInstance(string templateName) {
			if (templateName == "ParameterEvents")
			{
				return new ParameterEvents();
			}
			if (templateName == "ContextBlock")
			{
				return new ContextBlock();
			}
			if (templateName == "SecurityBlock")
			{
				return new SecurityBlock();
			}
			if (templateName == "RecentLinkBlock")
			{
				return new RecentLinkBlock();
			}
			if (templateName == "ReferenceBlock")
			{
				return new ReferenceBlock();
			}
			return null;
		}

	}
}

using System;

namespace vc.cppcli.attributes.aq
{
	/// <summary>
	/// Namespace para attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	class CppInlineNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Namespace para attribute.
		/// </summary>
		/// <param name="name">name to be generated</param>
		public CppInlineNamespaceAttribute(string name)
		{

		}
	}
}

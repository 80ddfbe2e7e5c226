/*
 * Assembly-level attribute, allowed many times, whose constructor ignores its name argument.
 */
using System;

namespace vc.cppcli.attributes.al
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}

/*
 * Empty marker class with no fields and only a public parameterless constructor.
 */
namespace vc.cppcli.modopts
{
	internal class IsChar8_t
	{
		public IsChar8_t()
		{
		}
	}
}

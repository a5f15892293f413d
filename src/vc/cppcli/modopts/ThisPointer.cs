/*
 * Empty internal class with nothing beyond a default constructor.
 */
using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
	internal class ThisPointer
	{
		public ThisPointer()
		{
		}
	}
}

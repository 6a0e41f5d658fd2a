/*
 * Declares an empty output manager class whose constructor does nothing.
 */
using Zalnoro.Remoting.Interfaces.Rps2;

namespace Zalnoro.Rps2
{
	public class PrintStationOutputMgr
	{
		public PrintStationOutputMgr()
		{
		}
	}
}

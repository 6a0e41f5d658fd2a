using Rps2RemoteIf;

namespace Zalnoro.Rps2
{
	public class PrintStationOutputMgr
	{
		public PrintStationOutputMgr()
		{
		}
	}
}

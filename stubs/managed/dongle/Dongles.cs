// Stand-in for the security dongles (Rps2DonSec, CslRps2Sec.Rps2Dongle, CslEpwfSec.EpwfDongle): no dongle is ever present.
namespace Zalnoro.Rps2
{
	public class Rps2DonSec
	{
		public static bool IsDongleExist() { return false; }
		public static bool IsRps1Dongle() { return false; }
		public static bool IsRps2DongleExist() { return false; }
		public static bool IsEwfDongleExist() { return false; }
		public static bool IsDemoDongle() { return false; }
		public static bool CheckRps1Password(int password) { return false; }
		public static int GetSecurityNum() { return 0; }
		public static int GetCustomID() { return 0; }
		public static int GetSerialNum() { return 0; }
	}
}

namespace Zalnoro.Rps2.CslRps2Sec
{
	public class Rps2Dongle
	{
		public delegate void OriginalDongleNotFoundHandler();

		// never raised: there is no dongle to lose
		public static event OriginalDongleNotFoundHandler OnOriginalDongleNotFound { add { } remove { } }
	}
}

namespace Zalnoro.Rps2.CslEpwfSec
{
	public class EpwfDongle
	{
		public delegate void OriginalDongleNotFoundHandler();
		public delegate void DemoDongleExposeHourHandler();

		// never raised: there is no dongle to lose or expire
		public static event OriginalDongleNotFoundHandler OnOriginalDongleNotFound { add { } remove { } }
		public static event DemoDongleExposeHourHandler OnDemoDongleExposeHour { add { } remove { } }
	}
}

// Stand-in for ByteDance's LG SDK, an ad and analytics service that is not rebuilt here: Init
// answers at once with IDs made on this machine, and nothing goes over the network.
using System;

namespace ByteDance.Union
{
	public class LGInitSuccessInfo
	{
		public string DeviceID, InstallID, SsID, UserUniqueID;
	}

	public static class LGSDKCore
	{
		public static void Init(Action<LGInitSuccessInfo> onSuccess, Action<int, string> onFail) =>
			onSuccess(new LGInitSuccessInfo
			{
				DeviceID = Environment.MachineName,
				InstallID = Guid.NewGuid().ToString("N"),
				SsID = Guid.NewGuid().ToString("N"),
				UserUniqueID = Environment.UserName
			});
	}
}

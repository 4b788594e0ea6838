/*
 * Serializable settings holding separate Bugly app IDs for Android and iOS.
 */
using System;
namespace Ixberex
{
	[Serializable]
	public class BuglyConfig : SDKAdapterConfig
	{
		public string buglyID_Android;
		public string buglyID_iOS;
	}

}

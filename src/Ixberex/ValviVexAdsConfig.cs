using System;

namespace Ixberex
{
	[Serializable]
	public class ValviVexAdsConfig : SDKAdapterConfig
	{
		public string appIDAndroid;
		public string appIDIos;

		public override string adapterClassName
		{
			get
			{
				// Must equal the namespace-qualified name of ValviVexAdsAdapter.
				return "Ixberex.ValviVexAdsAdapter";
			}
		}
	}
}

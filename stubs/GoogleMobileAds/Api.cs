// Stand-in for the Google Mobile Ads plug-in's API types that the plug-in files in src/ name. No
// member of theirs is called and no ad network is joined: nothing here shows an ad.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}

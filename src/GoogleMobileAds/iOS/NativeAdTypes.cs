/*
 * Holds three flags, one for each kind of native ad: custom template, app install and content.
 */
namespace GoogleMobileAds.iOS {
    public struct NativeAdTypes {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}

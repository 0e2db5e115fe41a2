#if UNITY_ANDROID || UNITY_IPHONE



namespace GoogleMobileAds.Api {
    public enum PurchaseResolutionType : int {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}


#endif

#if UNITY_ANDROID || UNITY_IPHONE


namespace GoogleMobileAds.Api {
    public enum NativeAdType : int {
        CustomTemplate = 0,
    }
}


#endif


#if UNITY_ANDROID || UNITY_IPHONE


namespace GoogleMobileAds.Api {
    public enum AdPosition : int {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}


#endif


#if UNITY_ANDROID || UNITY_IPHONE


namespace GoogleMobileAds.Api {
    public enum Gender : int {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}


#endif

namespace GoogleMobileAds.Api
{
    using System;

    // Defines the Native Custom Template Ad event arguments class.
    public class CustomNativeEventArgs : EventArgs
    {
        //  The Custom Native Ad that was received.
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}

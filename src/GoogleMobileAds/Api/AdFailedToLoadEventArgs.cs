namespace GoogleMobileAds.Api
{
    using System;

    // Defines the AdFailedToLoad event arguments class.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // The message describing why the Ad failed to load.
        public string Message { get; set; }
    }
}

/*
 * Event data carrying a text message for a failed ad load.
 */
namespace GoogleMobileAds.Api {
    using System;

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message {
            get;
            set;
        }

    }
}

namespace GoogleMobileAds.Api
{
    // A type-save enum to define banner ad position. A BannerView can be positioned either on
    // the top or bottom of the screen.
    public enum AdPosition
    {
        // Is the number 0.
        Top,

        // Is the number 1.

        Bottom,

        // Is the number 2.
        TopLeft,

        // Is the number 3.
        TopRight,

        // Is the number 4.
        BottomLeft,

        // Is the number 5.
        BottomRight
    }
}

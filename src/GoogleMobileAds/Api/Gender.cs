namespace GoogleMobileAds.Api
{
    // Designates a user's gender.
    public enum Gender
    {
        // Is the number 0.
        Unknown,

        // Is the number 1.
        Male,

        // Is the number 2.
        Female
    }
}

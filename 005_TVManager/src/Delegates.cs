/*
 * Declares the callback signatures that windows use to report a chosen series, image or banner.
 */
namespace TVManager
{
    public delegate void SeriesSelectedEvent(object sender, int seriesId);
    public delegate void ImageSelectedEvent(object sender, string imageUrl, string imageType);
    public delegate void BannerSelectedEvent(object sender, string bannerUrl, string bannerType);
}

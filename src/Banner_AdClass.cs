/// <summary>
/// Common base for the banner managers, which AdsBannerControl shows, hides and destroys.
/// </summary>
public class Banner_AdClass : AdsClass
{
    public virtual void ShowBannerAd()
    {
    }

    public virtual void HideBanner()
    {
    }

    public virtual void DestroyBanner()
    {
    }
}

/// <summary>
/// Common base for the interstitial managers. It adds nothing to AdsClass.
/// </summary>
public class Interstitial_AdClass : AdsClass
{

}

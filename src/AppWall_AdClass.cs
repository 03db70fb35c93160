/// <summary>
/// Common base for the app wall managers. It adds nothing to AdsClass.
/// </summary>
public class AppWall_AdClass : AdsClass
{

}

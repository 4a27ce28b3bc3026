/// <summary>
/// How CamOcclutionChecker shows an object that stands between the camera and its target.
/// </summary>
public enum CamOccEffect
{
    dissolve,
    transparent,
}

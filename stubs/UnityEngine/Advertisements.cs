// Stand-in for Unity Ads: a bare type, so that the game's import of UnityEngine.Advertisements resolves.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}

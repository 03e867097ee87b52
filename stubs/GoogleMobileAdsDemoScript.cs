// Stand-in for the ad banner script, with no ad service behind it: HideBanner hides the banner and
// prints that it did.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static void HideBanner()
    {
        print("Ad banner hidden");
    }
}

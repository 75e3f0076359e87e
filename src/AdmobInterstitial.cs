/// <summary>
/// Shows one interstitial ad through an Android Java plugin: Awake creates the plugin object and
/// requests an ad, then Update polls every frame and displays the ad once it reports loaded.
/// </summary>
public class AdmobInterstitial : UnityEngine.MonoBehaviour
{
    public bool bol_ = true;
    private static AdmobInterstitial s_Controller;
    private static UnityEngine.AndroidJavaObject jo;
    private static int iTime;
    public static string InterUnit_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    void Awake()
    {
        s_Controller = this;
        jo = new UnityEngine.AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", InterUnit_Id);
    }

    void Update()
    {
        if (jo.Call<bool>("isInterstitialLoaded") && bol_)
        {
            // Cleared before displaying, so later frames skip the display unless bol_ is set true
            // again.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}

// Stand-in for the ad plug-in: it reaches no ad network and only records what was asked, the id
// it was given and how many interstitials, so a run can show them.
public class AdmobAd {
	static AdmobAd instance;
	public string id;
	public int interstitials;

	public static AdmobAd Instance () {
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void Init (string id) { this.id = id; }
	public void LoadInterstitialAd () { interstitials++; }
}

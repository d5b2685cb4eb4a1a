// Plain stand-in for the ads service (the object tagged "admob"): it only prints what the game asks of it.
// It never has a video to offer, so it never shows a reward pop-up's AvailableObject.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	void CacheInterstitialNew () { Debug.Log("ads: CacheInterstitialNew"); }
	void ShowVideoAdsAchievement () { Debug.Log("ads: ShowVideoAdsAchievement (no video to offer)"); }
	void Show_More_Apps () { Debug.Log("ads: Show_More_Apps"); }
}

// Stand-in for the AdMob ad service (not the real one): the game asks it to show an interstitial
// ad now and then; no ad service is here, so it shows nothing.
using UnityEngine;

public class AdmobAdManager : MonoBehaviour {
  public void CheckInterstital() {
  }
}

// Stand-in for the ads and sharing service: not rebuilt. Each call prints what was asked, e.g.
// "[ads] ShowAd LEVEL_FAIL", and shows nothing.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY, LEVEL_FAIL }

public class IntegerAdsManager {
	public static readonly IntegerAdsManager Instance = new IntegerAdsManager();

	public void ShowAd (GameState state) { Debug.Log("[ads] ShowAd " + state); }
	public void ShowPopupAd (GameState state) { Debug.Log("[ads] ShowPopupAd " + state); }
	public void ShowMoreGames () { Debug.Log("[ads] ShowMoreGames"); }
	public void Share () { Debug.Log("[ads] Share"); }
}

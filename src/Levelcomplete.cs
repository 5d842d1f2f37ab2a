/*
 * Holds one static bool and one static int, with no behaviour.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	public static bool cameFromLevelCompeter;
	public static int nextlevel;
}

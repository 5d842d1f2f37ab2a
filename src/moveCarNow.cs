/*
 * Holds six static bools, startnow1 to startnow6, with no behaviour.
 */
using UnityEngine;

public class moveCarNow : MonoBehaviour {
	public static bool startnow1;
	public static bool startnow2;
	public static bool startnow3;
	public static bool startnow4;
	public static bool startnow5;
	public static bool startnow6;
}

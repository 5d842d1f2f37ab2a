/*
 * Holds seven public static strings, each set to its own field's name: one per truck from 2 to 5,
 * plus three more.
 */
using UnityEngine;

public class GameEnums
{
	public static string Truck2unlocked = "Truck2unlocked";
	public static string Truck3unlocked = "Truck3unlocked";
	public static string Truck4unlocked = "Truck4unlocked";
	public static string Truck5unlocked = "Truck5unlocked";
	public static string TotalUnlockedLevs = "TotalUnlockedLevs";
	public static string Score = "Score";
	public static string gplusclicked = "gplusclicked";
}

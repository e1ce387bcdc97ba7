/*
 * Holds one string constant for the welcome achievement identifier.
 */
using UnityEngine;

public static class GPGSIds {
	public const string acheivement_welcome = "ACHIEVEMENT_WELCOME_ID";
}

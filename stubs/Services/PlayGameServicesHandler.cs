// Stand-in for the game services handler (sign-in, leaderboard, achievements, saved games):
// prints what it would do; the saved game is a file beside the PlayerPrefs file.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public static event Action<bool> PlayGamesSignInEvent;

	bool signedIn;

	void Awake()
	{
		Instance = this;
	}

	public bool IsSignedIn()
	{
		return signedIn;
	}

	// Signs in when signed out, and out when signed in.
	public void PlayGamesButtonClick()
	{
		signedIn = !signedIn;
		Debug.Log("PlayGameServicesHandler: signed " + (signedIn ? "in" : "out"));
		if (PlayGamesSignInEvent != null)
			foreach (Action<bool> h in PlayGamesSignInEvent.GetInvocationList())
				if (!(h.Target is UnityEngine.Object o) || o) // skips listeners destroyed without OnDisable
					h(signedIn);
	}

	public void PushScoreToLeaderBoard(int score, Action<bool> onDone)
	{
		Debug.Log("PlayGameServicesHandler: submit score " + score);
	}

	public void ShowLeaderBoard(string leaderboardId)
	{
		Debug.Log("PlayGameServicesHandler: show leaderboard");
	}

	public void UnlockAchievement(string achievementId)
	{
		Debug.Log("PlayGameServicesHandler: unlock achievement " + achievementId);
	}

	public void ShowAcheivements()
	{
		Debug.Log("PlayGameServicesHandler: show achievements");
	}

	// Writes the saved game <name> (its bytes) beside the prefs file: prefs.txt gives prefs.savedgame_<name>.txt.
	public void SaveGame(string name, byte[] data)
	{
		string path = SavedGamePath(name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, data);
		Debug.Log("PlayGameServicesHandler: saved game " + name + " written (" + data.Length + " bytes)");
	}

	// The text of the saved game <name>, or null if there is none.
	public string LoadGame(string name)
	{
		string path = SavedGamePath(name);
		Debug.Log("PlayGameServicesHandler: load saved game " + name);
		return File.Exists(path) ? Encoding.UTF8.GetString(File.ReadAllBytes(path)) : null;
	}

	static string SavedGamePath(string name)
	{
		string prefs = Environment.GetEnvironmentVariable("ARCHERY_PREFS");
		if (string.IsNullOrEmpty(prefs))
			prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Archery", "prefs.txt");
		return Path.ChangeExtension(Path.GetFullPath(prefs), null) + ".savedgame_" + name + ".txt";
	}
}

/// <summary>
/// The unlocked world count from CPlayerPrefs, 0 when never stored; read-only.
/// </summary>
public class Prefs
{
	public static int unlockedWorld
	{
		get { return CPlayerPrefs.GetInt("unlocked_world", 0); }
	}
}

/*
 * The level-gift count, stored through CPlayerPrefs, 0 when never set.
 */
namespace Bravivio
{
	public class Utils
	{
		public static int GetLevelGiftNums()
		{
			return CPlayerPrefs.GetInt("level_gift_nums", 0);
		}

		public static void SetLevelGiftNums(int num)
		{
			CPlayerPrefs.SetInt("level_gift_nums", num);
		}
	}
}

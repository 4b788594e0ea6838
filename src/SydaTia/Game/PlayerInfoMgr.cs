/*
 * Holds the player's saved game data and gives static access to the coin, diamond and piggy-bank
 * balances. The constructor loads the data and turns on auto-save. Each Add method refuses a
 * negative amount that would drop the balance below zero. Every applied change, including zero,
 * sends an event carrying whether the amount was positive.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// 玩家所有信息
	/// </summary>
	public class PlayerInfoMgr : DataClassHandler<GameData>
	{
		public static EventSystem itemEventSystem = new EventSystem();
		public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder(); // 数据存储

		public PlayerInfoMgr()
		{
			Load();
			EnableAutoSave();
		}

		public static BigInteger playerCoins => m_Data.GetCoins();
		public static int playerDiamond => m_Data.diamonds;
		public static BigInteger playerPiggyCoins => m_Data.GetPiggyCoins();

		public static bool AddCoins(BigInteger count)
		{
			if(count < 0) {
                // Example: with 10 coins, AddCoins(-15) returns false and changes nothing and
                // sends no event, while AddCoins(-10) leaves 0.
                if (playerCoins + count < 0) return false;
                m_Data.AddGoldCount(count);
            }
			else {
                // The coin sound plays for zero and for positive amounts.
                TMonoSingleton<AudioMgr>.S.PlaySound("coin_1");
                m_Data.AddGoldCount(count);
            }
			
			EventSystem.S.Send(EventID.OnCoinsAdd, count > 0);
			return true;
		}

		public static bool AddDiamond(int count)
		{
			if (count < 0) {
                if (playerDiamond + count < 0) return false;
                m_Data.AddDiamont(count);
            }
			else {
                m_Data.AddDiamont(count);
            }
			
			EventSystem.S.Send(EventID.OnDiamondAdd, count > 0);
			return true;
		}

		// 增减小猪钱
		public static bool AddPiggyCoins(BigInteger count)
		{
            if (count < 0) {
                if (playerPiggyCoins + count < 0) return false;
                m_Data.AddPiggyCoins(count);
            }
            else {
                m_Data.AddPiggyCoins(count);
            }

			EventSystem.S.Send(EventID.OnPiggyCoinsAdd, count > 0);
			return true;
        }

	}
}

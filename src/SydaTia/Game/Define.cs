/*
 * Holds game-wide constants and static tables that other classes read: event and preference keys,
 * ad placement names, costs, timers and counts. GameData uses them for its daily, wheel, fly-gift
 * and speed-up rules.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
    public class Define
    {
        public const string START_GAME = "StartGaming";

        public const float CTRL_EXIT_RANG = 57f;

        public const string BUZZ_STATE = "Buzz_State";
        public const string SHAKE_STATE = "Shake_State";

        public const string EVT_SHARE = "ShareGameLink";
        public const int GIFT_REWARD = 10000;

        public const string LOTTERY_GUIDE = "ps_lottery_guide";

        public const int ITEM_REFRESH_INTERVAL_TIME = 8;

        public const string SINGLR_TABLE = "SingleTable";

		public const string AD_PLACEMENT_REWARD = "MainReward";

		public const string AD_PLACEMENT_INTER = "MainInter";

        /// <summary>
        /// SIGN_REWARD is a public static array rather than a const, so any code can change its
        /// seven elements at run time.
        /// </summary>
        public static float[] SIGN_REWARD = new float[7] { 8000, 0.2f, 12000, 16000, 0.3f, 30000, 0.5f };

        public const int GRID_SPAWN = 10;
        public const int GRID_SHOOT = 5;

        public static float[] OFFECT_POS = new float[] { -1f, -0.6f, 0.6f ,1f};

        public const int FLY_GIFT_COST = 30;
        /// <summary>
        /// GameData.FylGiftChecker compares the time elapsed since flyGiftTime with FYL_GIFT_TIME
        /// to choose between rate 1 and FYL_GIFT_RATE.
        /// </summary>
        public const int FYL_GIFT_TIME = 45;
        public const int FYL_GIFT_RATE = 5;

        public const int REWARD_DIAMOND = 5;

        public const int SPEED_UP_COST = 10;
        public const int AUTOMERGE_COST = 10;
        public const int WHEEL_COST = 5;
        /// <summary>
        /// GameData uses this both as the cap on wheelDailyCount and as the amount added at each
        /// new day in CheckDailyPara.
        /// </summary>
        public const int FREE_WHEEL_COUNT = 3;

        /// <summary>
        /// GameData.AddSpeedUpTime passes this as the seconds argument of GetTimeStampAfterSec to
        /// extend speedUpTimeStamp.
        /// </summary>
        public const int SPEED_UP_TIME = 150;

        public const int SPEED_UP_MAX = 12;

        public static List<int> ENERMY_COUNT = new List<int>() { 10,8,6,3 };

        public const int FREE_BOX_TIME = 10;

        public const int FREE_BUY_LEVEL = 60;

        public const int DAILY_DIAMOND_COUNT = 2;

        public const int OFF_COST_DIAMOND = 5;


        /// <summary>
        /// GameData.WheelRecoverChecker divides elapsed seconds by this value. For example, 1000
        /// seconds gives 1000 / 480 = 2 wheel counts restored.
        /// </summary>
        public const int WHEEL_RECOVER_TIME = 480;

        public const string LAYER_PLANE = "Plane";
        public const string LAYER_GRID = "Grid";

        public const float GRID_OFFECT_SPAWN = 0f;
        public const float GRID_OFFECT_SHOOT = -0f;

        public static string[] ENERMY_FONT_COLOR = new[] { "a450bf", "555dc1", "866eaf", "7125ce", "4824ce", "498035", "b52d7a" };

        public static string[] COIN_DROP = new[] { "Coinsdrop1", "Coinsdrop2", "Coinsdrop2" }; 
    }
}

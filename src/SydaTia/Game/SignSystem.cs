using Ixberex;

namespace SydaTia.Game
{
    // The daily sign-in's day roll-over: a claim (SignData.GetGift) is good for the day it was taken
    // on, so when the day changes while the game runs, the views that show whether today's reward
    // is taken (GamingPanel's tip, SignPanel's buttons, SignPrefab's masks) are told through
    // GetSignReward to read SignData again.
    public class SignSystem : TSingleton<SignSystem>
    {
        private const float CHECK_INTERVAL = 10f;

        private int m_TimerId = -1;
        private int m_LastDay = -1;

        public void InitSignSystem()
        {
            if (m_TimerId > 0)
            {
                return;
            }

            m_TimerId = TMonoSingleton<Timer>.S.Post2Really(OnDayCheck, CHECK_INTERVAL, -1);
        }

        private void OnDayCheck(int count)
        {
            GameData data = DataClassHandler<GameData>.data;
            if (data == null || data.signData == null || string.IsNullOrEmpty(data.fistStartTimeString))
            {
                return;
            }

            int day = data.GetPassDay();
            if (m_LastDay >= 0 && day != m_LastDay)
            {
                Log.i("SignSystem: a new day " + day);
                TSingleton<EventSystem>.S.Send(EventID.GetSignReward);
            }
            m_LastDay = day;
        }
    }
}

/*
 * One day cell of the sign-in grid. Init loads its row of the sign table and shows the day label
 * and reward. The cell then listens for GetSignReward to update its claimed mask until the object
 * is destroyed.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SignPrefab : MonoBehaviour
    {
        [SerializeField]
        private Text m_TxtDay;
        [SerializeField]
        private Text m_Amound;
        [SerializeField]
        private Image m_ImgMask;
        private TDSign m_TdSign;
        private int m_Index;
        public void Init(int id, AbstractPanel panel)
        {
            m_Index = id;
            m_TdSign = TDSignTable.GetData(id);
            m_TxtDay.text = TDLanguageTable.Get(m_TdSign.dayDes);
            m_Amound.text = m_TdSign.amountReward.ToString();
            TSingleton<EventSystem>.S.Register(EventID.GetSignReward,GetSignReward);
            GetSignReward(0);
        }

        void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.GetSignReward, GetSignReward);
        }

        void GetSignReward(int key, params object[] para)
        {
            var id = DataClassHandler<GameData>.data.signData.signId;
            if (DataClassHandler<GameData>.data.signData.signId < 0)
            {
                m_ImgMask.gameObject.SetActive(false);
            }
            else
            {
                // Cells up to the current day in the cycle are masked. For example, signId 9 with
                // 7 rows gives 2, masking cells 0 to 2.
                m_ImgMask.gameObject.SetActive(m_Index <= id % TDSignTable.count);
            }
        }
    }
}

/*
 * Compares the player's fight value with the damage values of the next and previous grade rows.
 * The player can move up one grade when experience is full, or down one grade after a rewarded ad.
 * On open it reads an optional bool, subscribes to grade updates, fills both views and decides
 * which buttons show. UpdateGrade and UpdateTxtColor share m_Current, m_Next and m_Before, and the
 * comparisons pick colours and font sizes so that the larger side stands out. Grades are stored
 * zero-based and shown one-based.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class GradePanel : AbstractAnimPanel
	{
        [SerializeField]
        private Text m_TxtCurrentValue;
        [SerializeField]
        private Text m_TxtNextValue;
        [SerializeField]
        private Button m_BtnUp;
        [SerializeField]
        private Button m_BtnLow;
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Text m_TxtCurrentGrade;
        [SerializeField]
        private Text m_TxtNextGrade;
        [SerializeField]
        private Text m_TxtDesLeft;
        [SerializeField]
        private Text m_TxtDesRight;
        [SerializeField]
        private Toggle m_TogChange;
        
        [SerializeField]
        private Text m_TxtCurrentValue2;
        [SerializeField]
        private Text m_TxtBeforeValue;
        [SerializeField]
        private Text m_TxtCurrentGrade2;
        [SerializeField]
        private Text m_TxtBeforeGrade;
        [SerializeField]
        private Text m_TxtDesLeft2;
        [SerializeField]
        private Text m_TxtDesRight2;

        /// <summary>
        /// These keep their values between openings; m_Current is refreshed on every open, and
        /// m_Next and m_Before only when the neighbouring table row exists.
        /// </summary>
        private BigInteger m_Current = 0;
        private BigInteger m_Next = 0;
        private BigInteger m_Before = 0;
        

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_BtnUp.onClick.AddListener(() =>
            {
                TMonoSingleton<AudioMgr>.S.PlaySound("collect");
                // Raises the grade by one and hides the panel; this button is only shown when the
                // experience ratio has reached 1.
                DataClassHandler<GameData>.data.AddGrade(1);
                HideSelfWithAnim();
            });
			m_BtnLow.onClick.AddListener(ClickAd);
		}

        private void ClickAd()
        {
            GameExtensions.PlayAd(nameof(GradePanel), () =>
            {
                DataClassHandler<GameData>.data.AddGrade(-1);
                HideSelfWithAnim();
            }, AdRewardType.RewardScene2);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            bool change = false;
            // args[0], when present, must be a boxed bool. Without it, change stays false and the
            // toggle is turned on.
            if (args != null && args.Length > 0)
            {
                change = (bool) args[0];
            }
            RegisterEvent(EventID.UpdateGrade, UpdateGrade);
            // This runs before m_Current is refreshed, so its colour pass uses the old value; the
            // UpdateTxtColor call at the end of the method recolours with fresh values.
            UpdateGrade(0);
            m_Current = TSingleton<MergeMgr>.S.GetFightValue();
            m_TxtCurrentValue.text = BigIntToShortHelper.BigToShortString(m_Current);
            m_TxtCurrentValue2.text =  m_TxtCurrentValue.text;
            // The ratio comes from two numeric strings; e.g. currentExp "150" over needExp "100"
            // gives 1.5, which counts as full and shows the up button.
            float exp = float.Parse(DataClassHandler<GameData>.data.currentExp)/float.Parse(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).needExp);
            //改变段位的按钮
            m_BtnLow.gameObject.SetActive(DataClassHandler<GameData>.data.grade > 0);
            m_BtnUp.gameObject.SetActive(exp >= 1);
            m_TogChange.isOn = !change;
            // With stored grade 2, current shows 3, next shows 4 and before shows 2.
            m_TxtCurrentGrade.text = (DataClassHandler<GameData>.data.grade +1).ToString();
            m_TxtCurrentGrade2.text = (DataClassHandler<GameData>.data.grade +1).ToString();
            m_TxtNextGrade.text = (DataClassHandler<GameData>.data.grade +2).ToString();
            m_TxtBeforeGrade.text = (DataClassHandler<GameData>.data.grade).ToString();
            UpdateTxtColor();
        }

        
        /// <summary>
        /// Has the event handler signature so it can be registered for EventID.UpdateGrade; it
        /// reads the table rows at grade + 1 and grade - 1.
        /// </summary>
        void UpdateGrade(int key,params object[] para)
        {
            // At the top grade there is no next row, and m_Next keeps its last value.
            if (TDGradeTable.GetData(DataClassHandler<GameData>.data.grade + 1) != null)
            {
                m_Next = new BigInteger(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade + 1).damge_Value);
            }
            if (TDGradeTable.GetData(DataClassHandler<GameData>.data.grade - 1) != null)
            {
                m_Before = new BigInteger(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade - 1).damge_Value);
            }

            m_TxtNextValue.text = BigIntToShortHelper.BigToShortString(m_Next);
            m_TxtBeforeValue.text = BigIntToShortHelper.BigToShortString(m_Before);
            UpdateTxtColor();
        }

         void UpdateTxtColor()
        {
            m_TxtCurrentValue.color = m_Current >= m_Next ? TSingleton<ColorModule>.S.GetGradeColor(2) : TSingleton<ColorModule>.S.GetGradeColor(0);
            m_TxtCurrentValue2.color = m_Current > m_Before ? TSingleton<ColorModule>.S.GetGradeColor(2) : TSingleton<ColorModule>.S.GetGradeColor(0);
            m_TxtNextValue.color = m_Current > m_Next ? TSingleton<ColorModule>.S.GetGradeColor(0) : TSingleton<ColorModule>.S.GetGradeColor(1);
            m_TxtBeforeValue.color = m_Current > m_Before ? TSingleton<ColorModule>.S.GetGradeColor(0) : TSingleton<ColorModule>.S.GetGradeColor(1);
            m_TxtDesLeft.color = m_TxtCurrentValue.color;
            m_TxtDesRight.color = m_TxtNextValue.color;
            m_TxtDesLeft2.color = m_TxtBeforeValue.color;
            m_TxtDesRight2.color = m_TxtCurrentValue2.color;

            // The larger side gets a maximum font size of 70 and the other 54; e.g. current 500
            // against next 400 enlarges the current value.
            m_TxtCurrentValue.resizeTextMaxSize = m_Current >= m_Next ? 70 : 54;
            m_TxtNextValue.resizeTextMaxSize = m_Current >= m_Next ? 54 : 70;
            m_TxtCurrentValue2.resizeTextMaxSize = m_Current >= m_Before ? 70 : 54;
            m_TxtBeforeValue.resizeTextMaxSize = m_Current >= m_Before ? 54 : 70;
        }


        #region 动画回调
        
        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        #endregion
	}
}

/*
 * Shows a purchase panel with tab toggles and a close button. The close listener is added on each
 * open and removed on close, so reopening does not stack listeners. ChangeToggle switches to a tab
 * whose index must lie within m_Toggles.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class IAPPanel : AbstractAnimPanel
	{

		#region  自动生成字段
		[Header("MyFields")]
		[SerializeField]
		private Button m_BtnCloseUI;
		[SerializeField]
		private Toggle[] m_Toggles;
        [SerializeField]
        private Text m_Title;
        [SerializeField]
        private Text m_GemTabText;
        [SerializeField]
        private Text m_MemberTabText;
        [SerializeField]
        private Text m_ProTabText;
		#endregion


		#region 系统回调

		protected override void OnUIInit()
		{
			base.OnUIInit();
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			m_BtnCloseUI.onClick.AddListener(OnClickCloseBtn);
		}

		protected override void OnClose()
		{
			base.OnClose();
			m_BtnCloseUI.onClick.RemoveAllListeners();
		}

		private void OnClickCloseBtn()
		{
			// Closes the panel directly, without the hide animation.
			CloseSelfPanel();
		}

        public void ChangeToggle(int index)
        {
            m_Toggles[index].isOn = true;
        }
		#endregion
	}
}

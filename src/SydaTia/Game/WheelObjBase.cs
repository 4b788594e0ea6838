/*
 * Fills one wheel segment: its text comes from the language table, and its icon is looked up
 * through the owning WheelPanel or disabled when the row names no icon.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class WheelObjBase : MonoBehaviour
	{
		[SerializeField] Text m_TxtDes;
		[SerializeField] Image m_ImgIcon;

		public  void UpdateUI(TDWheel tdWheel, WheelPanel panel)
		{
			m_TxtDes.text = TDLanguageTable.Get(tdWheel.tips);
			if (string.IsNullOrEmpty(tdWheel.desIcon))
			{
				m_ImgIcon.enabled = false;
			}
			else
			{
				m_ImgIcon.sprite = panel.FindSprite(tdWheel.desIcon);
				m_ImgIcon.SetNativeSize();
			}
		}
	}
}

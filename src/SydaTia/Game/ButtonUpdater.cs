using UnityEngine;
using System.Collections.Generic;
using System;
using Ixberex;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace SydaTia.Game
{
    public class ButtonUpdate_Normal : ButtonUpdater
    {
        UpgradeHandler m_Handler;
        public override void UpdateButtonUI(UpgradeButton button, UpgradeHandler handler)
        {
            base.UpdateButtonUI(button, handler);
            m_Handler = handler;
            if (button.m_TxtPrice != null)
            {
                button.m_TxtPrice.text = handler.Price < 0 ? TDLanguageTable.Get("Max") : BigIntToShortHelper.BigToShortString(handler.Price, string.Empty, BigIntToShortHelper.ShortType.ShortLine);
            }

            if (button.m_ImgIcon != null)
            {
                Sprite sprite = TMonoSingleton<GameplayMgr>.S.ResLoader.LoadSync(handler.data.icon) as Sprite;
                if (sprite == null)
                {
                    sprite = TMonoSingleton<GameplayMgr>.S.ResLoader.LoadSync("surprise") as Sprite;
                }
                button.m_ImgIcon.sprite = sprite;
                button.m_ImgIcon.SetNativeSize();
            }

            switch (button.ButtonState)
            {
                case ButtonState.CostCoin:
                    if (button.togCostCoin != null)
                    {
                        button.togCostCoin.isOn = true;
                        button.btnAction.targetGraphic = button.togCostCoin.transform.GetChild(0).GetComponent<Image>();
                        button.btnAction.interactable = (PlayerInfoMgr.playerCoins >= handler.Price && handler.CheckBtnAvailiable());
                    }
                    else
                    {
                        button.btnAction.interactable = true;
                        button.btnAction.GetComponent<Image>().color = (PlayerInfoMgr.playerCoins >= handler.Price && handler.CheckBtnAvailiable()) ? TSingleton<ColorModule>.S.GetBtnBuyColor(0) : TSingleton<ColorModule>.S.GetBtnBuyColor(1);
                    }
                    break;
                case ButtonState.CostDiamond:
                    button.togCostDiamond.isOn = true;
                    button.m_TxtDiamond.text = handler.data.starPrice.ToString();
                    button.btnAction.interactable = (PlayerInfoMgr.playerDiamond >= handler.data.starPrice && handler.CheckBtnAvailiable());
                    button.btnAction.targetGraphic = button.togCostDiamond.transform.GetChild(0).GetComponent<Image>();
                    break;
                case ButtonState.Ad:
                    button.togAd.isOn = true;
                    button.btnAction.interactable = true;
                    button.btnAction.targetGraphic = button.togAd.transform.GetChild(0).GetComponent<Image>();
                    break;
                case ButtonState.Lock:
                    button.togLock.isOn = true;
                    button.btnAction.interactable = false;
                    button.btnAction.targetGraphic = button.togLock.transform.GetChild(0).GetComponent<Image>();
                    break;
            }
        }
    }

    public class ButtonUpdater
    {

        protected static Dictionary<string, ButtonUpdater> m_UpdaterMap = new Dictionary<string, ButtonUpdater>();

        public static ButtonUpdater GetUpdater(string name)
        {
            ButtonUpdater updater = null;
            if (!m_UpdaterMap.TryGetValue(name, out updater))
            {
                updater = CreateButtonUpdater(name);
                m_UpdaterMap.Add(name, updater);
            }
            return updater;
        }

        protected static ButtonUpdater CreateButtonUpdater(string className)
        {
            if (string.IsNullOrEmpty(className))
            {
                return null;
            }

            Type type = Type.GetType(className);
            if (type == null)
            {
                Log.e("Not Find ButtonUpdater Class:" + className);
                return null;
            }

            try
            {
                object newUpdater = Activator.CreateInstance(type, true);
                return newUpdater as ButtonUpdater;
            }
            catch (Exception e)
            {
                Log.e(e);
                return null;
            }
        }

        public virtual void UpdateButtonUI(UpgradeButton button, UpgradeHandler handler) {}
    }
}

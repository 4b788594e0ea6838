/*
 * Scene singleton that creates tower objects keyed by grid id and keeps two rates from shop
 * upgrades. Init fetches the discount and strength handlers from GameData, subscribes to their
 * updates and computes both rates once. InitTower must create an id's tower before RegistGridInfo
 * can hand grid info to it.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{	
	public class TowerMgr : TMonoSingleton<TowerMgr> {
		private float m_DiePosionZ = 0;
        private Dictionary<int, TowerBase> m_DicTower = new Dictionary<int, TowerBase>();
        private UpgradeHandler m_TowerPriceHandler;
        private UpgradeHandler m_TowerPowerHander;

        public float PriceRate
        {
            get
            {
                return m_PriceRate;
            }
        }

        private float m_PriceRate;
        public float PowerRate
        {
            get
            {
                return m_PowerRate;
            }
        }

        private float m_PowerRate;
        public float DiePostionZ{
            get{
                return m_DiePosionZ;
            }
            set{ 
                m_DiePosionZ = value;
            }
        }
        public void Init()
        {
            m_TowerPriceHandler = DataClassHandler<GameData>.data.GetShopHandlerByKey(ShopSpecialType.discount.GetEnumName());
            m_TowerPowerHander = DataClassHandler<GameData>.data.GetShopHandlerByKey(ShopSpecialType.strengh.GetEnumName());
            m_TowerPriceHandler.On_ActionUpdateValue += UpdatePrice;
            m_TowerPowerHander.On_ActionUpdateValue += UpdatePower;
            UpdatePrice();
            UpdatePower();
        }

        private void UpdatePrice()
        {

            // A discount value of 0.2 gives a price rate of 0.8; every change also sends
            // ForceUpdatePrice.
            m_PriceRate = 1.0f - m_TowerPriceHandler.Value;
            EventSystem.S.Send(EventID.ForceUpdatePrice);
        }
        private void UpdatePower()
        {
            // A strength value of 0.3 gives a power rate of 1.3.
            m_PowerRate = 1.0f + m_TowerPowerHander.Value;
        }
        public void InitTower(int id, Vector3 pos)
        {
            GameObject go = new GameObject("tower");
            TowerBase tower = go.AddMissingComponent<TowerBase>();
            go.transform.parent = GameplayMgr.S.trsRootEntity;
            go.transform.position = pos;
            // Each new tower overwrites DiePostionZ with its own z, so the last tower created sets
            // it.
            DiePostionZ = pos.z;
            // Dictionary.Add throws if this id already has a tower.
            m_DicTower.Add(id, tower);
        }
        public void RegistGridInfo(int gridId, GridType type, GridInfo info)
        {
            // Only Shoot grids that already have a tower receive info; other ids and types are
            // ignored.
            if (m_DicTower.ContainsKey(gridId) && type == GridType.Shoot)
            {
                m_DicTower[gridId].SetInfo(info);
            }

        }

	}
}

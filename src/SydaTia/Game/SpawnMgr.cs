/*
 * Spawns the gameplay objects: each grade's enemies, bullets, coin and gem drops and fly gifts,
 * all taken from the pool and parented under the gameplay root, except the gift. Init and the
 * UpdateGrade event both start a wave from the current grade's table. GradeDie clears every enemy,
 * respawns the wave and records the death. A running drop count decides whether coins appear as
 * pickups or go straight to the balance. Each frame it also sends a warning event saying whether
 * any enemy overlaps a box at this object's position.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	[TMonoSingletonAttribute("[Game]/SpawnMgr")]
	public class SpawnMgr : TMonoSingleton<SpawnMgr>
	{
		private bool m_StartCreateEnermy;
		private Vector3 m_FlyCoinTarget;
		private Vector3 m_FlyPiggyTarget;
		private Vector3 m_FlyDiamondTarget;
		//当前一阶段的死亡位置
		private Vector3 m_DiePosition;

		private int m_CoinCount;
		private float m_MaxPosX = 6;
		/// <summary>
		/// Half-width of the spawn area; the Z limit is only exposed through MaxPosZ.
		/// </summary>
		private float m_MaxPoxZ = 23;

		public int CoinCount { get => m_CoinCount; set => m_CoinCount = value; }
		public float MaxPosX => m_MaxPosX;
		public float MaxPosZ => m_MaxPoxZ;
		public Vector3 DiePosition { get => m_DiePosition; set => m_DiePosition = value; }
		public Vector3 FlyPiggyTarget { get => m_FlyPiggyTarget; set => m_FlyPiggyTarget = value; }
		public Vector3 FlyCoinTarget { get => m_FlyCoinTarget; set => m_FlyCoinTarget = value; }
		public Vector3 FlyDiamondTarget { get => m_FlyDiamondTarget; set => m_FlyDiamondTarget = value; }

		public override void OnSingletonInit()
		{
			base.OnSingletonInit();

			EventSystem.S.Register(EventID.UpdateGrade, UpdateGrade);
		}

		private void UpdateGrade(int key, params object[] para)
		{
			// A grade change removes every enemy before the new grade's wave is spawned.
			EventSystem.S.Send(EventID.DestoryAllEnermy);
			StartSpawn();
		}

		public void Init()
		{
			m_StartCreateEnermy = true;
			StartSpawn();
		}

		public void GradeDie()
		{
            GameExtensions.DoBuzz();
            EventSystem.S.Send(EventID.DestoryAllEnermy);
			TMonoSingleton<SpawnMgr>.S.StartSpawn();
			DataClassHandler<GameData>.data.AddGradeDieCount();
		}


		public void StartSpawn()
		{
			TDGrade dGrade = TDGradeTable.GetData(DataClassHandler<GameData>.data.grade);
			// The list index is the enemy id. Example: counts [3, 0, 1] spawn one enemy of id 2
			// and then three of id 0.
			for (int i = dGrade.LstEnermyCount.Count - 1; i >= 0; i--)
			{
				for (int j = 0; j < dGrade.LstEnermyCount[i]; j++)
				{
					SpawnEnemy(i, true);
				}
			}
		}

		public EnermyBase SpawnEnemy(int enermyId, bool needReSpawn = false)
		{
			GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("Enermy");
			go.transform.SetParent(TMonoSingleton<GameplayMgr>.S.trsRootEntity);
			Vector3 pos = GetRandomSpawnPos(enermyId);
			// Spawn height comes from the enemy's table row and replaces the y of 0 from
			// GetRandomSpawnPos.
			pos.y = TDEnermyTable.GetData(enermyId).defaultHeight;
			go.transform.position = pos;
			EnermyBase enermy = go.GetComponent<EnermyBase>();
			TDGrade dGrade = TDGradeTable.GetData(DataClassHandler<GameData>.data.grade);
			// HP is read from the current grade's list at the enemy id, so that list needs an
			// entry for every id spawned.
			enermy.InitValue(enermyId, new BigInteger(dGrade.LstGradeHp[enermyId]), needReSpawn, dGrade.decorate);
			return enermy;
		}


		//根据敌人Id获取随机位置
		public Vector3 GetRandomSpawnPos(int enermyId)
		{
			// Example: with MaxPosX 6, x falls in [-4.2, 4.2]; a spawnZ of 10 gives z = 11.
			float x = RandomHelper.Range(-(m_MaxPosX) * 0.7f, m_MaxPosX * 0.7f);    //之前出生的敌人在范围的70%内
			float z = TDEnermyTable.GetData(enermyId).spawnZ + 1;
			return new Vector3(x, 0, z);
		}

		public void FreeDiamondCheck(UnityEngine.Vector3 pos)
		{
			//第一关不弹钻石
			if (!TMonoSingleton<GuideMgr>.S.IsGuideFinish(1) && DataClassHandler<GameData>.data.grade <= 0) return;      

			// 新手引导  完成后
			if (PlayerPrefs.GetInt("ShowDiamond", 0) == 0) {
				//出一个钻石（新手免费）,1关开始出钻石
				CreateDiamond(pos, 1, 1);
				// The flag is saved in PlayerPrefs, so this free diamond drops once per install.
				PlayerPrefs.SetInt("ShowDiamond", 1);
				return;
			}

			TDGrade dgrade = TDGradeTable.GetData(DataClassHandler<GameData>.data.grade);
			// After that, a diamond drops only while the FreeDiamond flag is set and a roll falls
			// under the grade's diamondRate; a drop clears the flag.
			if (TSingleton<TimerControllMgr>.S.FreeDiamond)
			{
				float percent = RandomHelper.Range(0f, 1f);
				if (percent < dgrade.diamondRate)
				{
					CreateDiamond(pos, 1, 1);
					TSingleton<TimerControllMgr>.S.FreeDiamond = false;
				}
			}
		}

		public void CreateDiamond(Vector3 pos, int count, int reward)
		{
			OpenSignPanel();

			// The reward is added to the data directly, not through PlayerInfoMgr.AddDiamond, so
			// the OnDiamondAdd event is not sent from here.
			DataClassHandler<GameData>.data.AddDiamont(reward);

			m_CoinCount += count;
			for (int i = 0; i < count; i++)
			{
				GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("GemDrop");
				go.transform.parent = TMonoSingleton<GameplayMgr>.S.trsRootEntity;
				// Drops scatter up to 2 units in x and z and stack 0.25 higher per index; each
				// gets a random upward launch direction.
				go.transform.position = pos + new Vector3(RandomHelper.Range(-2f, 2f), 0.25f * i, RandomHelper.Range(-2f, 2f));
				go.transform.eulerAngles = Vector3.zero;

				float x = RandomHelper.Range(-1f, 1f);
				float z = RandomHelper.Range(-1f, 1f);
				go.GetComponent<CoinDrop>().Init(new Vector3(x, 1, z), CoinType.Gem);
			}
		}

		private void OpenSignPanel()
		{
			// Opens the sign-in panel and starts the sign-in task timer only the first time,
			// guarded by a saved flag.
			if (PlayerPrefs.GetInt("SignGuide", 0) == 0)
			{
				TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SignPanel);
				PlayerPrefs.SetInt("SignGuide", 1);
				//开启签到任务计时
				DataClassHandler<GameData>.data.taskData.StartTask();
			}
		}

		public void CreateCoins(Vector3 pos, int count, BigInteger reward, CoinType type = CoinType.Coin)
		{
            TMonoSingleton<AudioMgr>.S.PlaySound(Define.COIN_DROP[RandomHelper.Range(0, Define.COIN_DROP.Length)]);
			// Example: with 95 drops counted, 10 more gives 105 > 100, so the reward is added to
			// the balance and no pickups are spawned.
			bool toPiggy = count + m_CoinCount > 100;
			if (type == CoinType.Coin)
			{
				if (toPiggy)
				{
					PlayerInfoMgr.AddCoins(reward);
				}
				else
				{
					//现在只有战斗中生产金币，需要Data+Ui
					DataClassHandler<GameData>.data.AddGoldCount(reward);
				}
			}
			else
			{
				if (toPiggy)
				{
					PlayerInfoMgr.AddPiggyCoins(reward);
				}
				else
				{
					PlayerInfoMgr.AddPiggyCoins(reward);
				}
			}

			//生产到小猪存钱罐则不生成
			if (toPiggy) { return; }
			
			// Only spawned pickups add to the count; setting CoinCount from outside can lower it
			// again.
			m_CoinCount += count;
			for (int i = 0; i < count; i++)
			{
				GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("CoinDrop");
				go.transform.parent = TMonoSingleton<GameplayMgr>.S.trsRootEntity;
				go.transform.position = pos + new Vector3(RandomHelper.Range(-2f, 2f), 0.25f * i, RandomHelper.Range(-2f, 2f));
				go.transform.eulerAngles = Vector3.zero;

				float x = RandomHelper.Range(-1f, 1f);
				float z = RandomHelper.Range(-1f, 1f);
				go.GetComponent<CoinDrop>().Init(new Vector3(x, 1, z), type);
			}
		}

		public void CreateBullect(BigInteger damage, Vector3 fromPos, EnermyBase enermy, float rotation, int level)
		{
			GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("Bullect");
			go.transform.SetParent(TMonoSingleton<GameplayMgr>.S.trsRootEntity);
			go.transform.position = fromPos;
			// The rotation is applied around z only.
			go.transform.eulerAngles = new Vector3(0, 0, rotation);
			BullectBase bullect = go.GetComponent<BullectBase>();
			bullect.Shoot(damage, fromPos, enermy, level);
		}

		private void Update()
		{
			//检测前方地图是否有敌人，出现警告
			TSingleton<EventSystem>.S.Send(EventID.Warning, SearchWarningEnermy());
		}

		//预警
		private bool SearchWarningEnermy()
		{
			// Checks a 10 by 1 box at this object's x and y on the 2D physics. The nearest-enemy
			// search only matters as a non-null result, so the warning is true whenever any enemy
			// overlaps.
			Collider2D[] colliders = Physics2D.OverlapBoxAll(new Vector2(transform.position.x, transform.position.y), new Vector2(10, 1), 0);
			EnermyBase newEnermy = null;
			float newMagnitude = float.MaxValue;
			for (int i = 0; i < colliders.Length; i++)
			{
				EnermyBase enermy = colliders[i].GetComponent<EnermyBase>();
				if (enermy != null)
				{
					float mag = (enermy.transform.position - transform.position).sqrMagnitude;
					if (mag < newMagnitude)
					{
						newMagnitude = mag;
						newEnermy = enermy;
					}
				}
			}
			return newEnermy != null;
		}

		// 暴走结束时 天空飞金币
		public void SpawnFlyGift()
		{ 
			GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("flyGiftPrefab");
			// Unlike other pooled objects, the gift is parented to this spawner.
			go.transform.parent = transform;
			go.GetComponent<FlyGiftItem>().InitPos();
		}

	}
}

/*
 * Handles touch input on the 3D board where planes sit on grid slots. Init must run first: it
 * builds the paused glow tween for the trash bin, registers every spawn and shoot grid with
 * MergeMgr and hooks the EasyTouch events. A touch start picks the grid under the finger and
 * stores the finger's offset from its plane. Each held frame then drags the plane and lights the
 * trash bin while the finger is over it. On release the plane is dropped on a grid, merged into a
 * nearby grid or handed to OnEndDrag with the trash flag.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;
using HedgehogTeam.EasyTouch;
using DG.Tweening;

namespace SydaTia.Game
{
	public class PlaneGridMgr : TMonoSingleton<PlaneGridMgr>
	{
		[SerializeField] private Transform m_TransPlaneSpawnParent;
		[SerializeField] private Transform m_TransPlaneShootParent;
		[SerializeField] private Transform m_TransTrash;		// 回收站
		private GridItem[] m_ItemSpawn;							// 生产grid
		private GridItem[] m_ItemShoot;							// 射击grid
		private GridItem m_SelectGridItem;						// 当前选中的Grid
		/// <summary>
		/// Horizontal offset from the plane's centre to the point where the finger grabbed it, with
		/// y zeroed so a drag never lifts or sinks the plane.
		/// </summary>
		private Vector3 m_OffectPos;
		private Material m_MatTrash;							// 回收站材质（发光动画）
		/// <summary>
		/// Infinite yoyo tween over the trash material colour, paused while idle;
		/// Show/StopTrashColor only start or pause it.
		/// </summary>
		private Sequence m_AnimMat;

		public void Init()
		{
			m_MatTrash = m_TransTrash.GetComponent<Renderer>().material;

			// Fades to trash colour 1 over 0.6 s, then back to colour 0 over 0.6 s, repeating
			// forever; it is paused at once and the colour is set to 0, so the bin starts unlit.
			m_AnimMat = DOTween.Sequence().Append(
				DOTween.To(() => m_MatTrash.GetColor("_Color"),
				x => m_MatTrash.SetColor("_Color", x), TSingleton<ColorModule>.S.GetTrashColor(1), 0.6f))
				.Append(
				DOTween.To(() => m_MatTrash.GetColor("_Color"),
				x => m_MatTrash.SetColor("_Color", x), TSingleton<ColorModule>.S.GetTrashColor(0), 0.6f))
				.SetLoops(-1, LoopType.Yoyo);
			m_AnimMat.Pause();
			
			m_MatTrash.SetColor("_Color", TSingleton<ColorModule>.S.GetTrashColor(0));

			GetLstGridSpawnItems();

			EasyTouch.On_TouchStart += OnTouchStart;
			EasyTouch.On_TouchDown += OnTouchDown;
			EasyTouch.On_TouchUp += OnTouchUp;
			EasyTouch.On_DoubleTap += OnDoubleTap;
		}

		private void OnDoubleTap(Gesture ges)
		{
			if (ges.isOverGui || ges.IsOverUIElement()) { return; }

			Ray ray = TMonoSingleton<GameCamMgr>.S.gameplayCamera.ScreenPointToRay(ges.position);
			var gridItem = CheckRayPlane(ray);
			TSingleton<MergeMgr>.S.DoubleTapMerge(gridItem);
		}

		private void OnTouchStart(Gesture ges)
		{
			// Touches over UI are ignored so a button tap never grabs a plane.
			if (ges.isOverGui || ges.IsOverUIElement()) { return; }

			Ray ray = TMonoSingleton<GameCamMgr>.S.gameplayCamera.ScreenPointToRay(ges.position);
			FlyGiftItem flygift = CheckFlyGift(ray);
			// A flying gift under the finger takes priority over grids and ends the touch
			// handling.
			if (flygift) { flygift.ClickBtn(); return; }
			m_SelectGridItem = CheckRayPlane(ray);

			if (m_SelectGridItem != null)
			{
				// An empty slot has no plane to drag, so the selection is cleared and later move
				// and release events do nothing.
				if (m_SelectGridItem.PlanlPrefab == null) {
					m_SelectGridItem = null;
					return;
				}

				// Example: grabbing 0.5 to the right of the plane's centre gives an offset of
				// (0.5, 0, 0); MoveGridItem subtracts it, so the grab point stays under the
				// finger.
				m_OffectPos = ges.GetTouchToWorldPoint(m_SelectGridItem.PlanlPrefab.transform.position);
				m_OffectPos = m_OffectPos - m_SelectGridItem.PlanlPrefab.transform.position;
				m_OffectPos.y = 0;

				m_SelectGridItem.OnPointerClick();
				m_SelectGridItem.OnBeginDrag();
			}
		}

		private GridItem CheckRayPlane(Ray ray)
		{
			RaycastHit hit;
			// Hits only objects on the grid layer within 1000 units, so other scene objects never
			// block a grid hit.
			if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer(Define.LAYER_GRID)))
			{
				return hit.transform.GetComponent<GridItem>();
			}
			return null;
		}

		private void OnTouchDown(Gesture ges)
		{
			// Runs on every held frame, but only after OnTouchStart has selected a grid that has a
			// plane.
			if (m_SelectGridItem == null) return;

			//移动时即显示回收站特效
			MoveGridItem(ges);
			Ray ray = TMonoSingleton<GameCamMgr>.S.gameplayCamera.ScreenPointToRay(ges.position);
			CheckDeleteGrid(ray);
		}

		private void MoveGridItem(Gesture ges)
		{
			Vector3 pos = ges.GetTouchToWorldPoint(m_SelectGridItem.PlanlPrefab.transform.position);
			pos.y = m_SelectGridItem.PlanlPrefab.transform.position.y;
			// Example: finger at world x = 3 with offset 0.5 moves the plane's centre to x = 2.5,
			// at its unchanged height.
			m_SelectGridItem.OnDrag(pos - m_OffectPos);
		}

		private void OnTouchUp(Gesture ges)
		{
			if (m_SelectGridItem == null) return;
			// The glow is switched off first, so a drop that returns through a merge still leaves
			// the bin unlit.
			StopTrashColor();

			Ray ray = TMonoSingleton<GameCamMgr>.S.gameplayCamera.ScreenPointToRay(ges.position);
			var gridItem = CheckRayPlane(ray);
			List<GridItem> lstGrid = null;
			if (gridItem == null)
			{
				if (!CheckDeleteGrid(ray))
				{
					// Released off any grid and off the trash: the world point under the finger is
					// used to fetch candidate grids, and the first one that accepts Merge ends the
					// drag without calling OnEndDrag.
					lstGrid = TSingleton<MergeMgr>.S.GetAttachGrid(GetAttachPos(ray));
					for (int i = 0; i < lstGrid.Count; i++)
					{
						if (m_SelectGridItem.Merge(lstGrid[i].transform))
						{
							m_SelectGridItem = null;
							return;
						}
					}
				}
				m_SelectGridItem.OnEndDrag(null, CheckDeleteGrid(ray));
			}
			else
			{
				// Released over a grid: that grid's transform becomes the drop target, along with
				// whether the ray is over the trash plane.
				m_SelectGridItem.OnEndDrag((gridItem == null ? null : gridItem.transform), CheckDeleteGrid(ray));
			}
			m_SelectGridItem = null;
		}

		#region Attach
		private Vector3 GetAttachPos(Ray ray)
		{
			RaycastHit hit;
			// Raycasts against every layer, unlike CheckRayPlane.
			if (Physics.Raycast(ray, out hit, 1000))
			{
				return hit.point;
			}
			// If the ray hits nothing, this far-off point is returned instead.
			return new Vector3(-1000, -1000, -1000);
		}
		#endregion

		/// <summary>
		/// Returns true only when the first grid-layer hit is tagged DeletePlane; as a side effect
		/// it turns the bin glow on or off to match.
		/// </summary>
		private bool CheckDeleteGrid(Ray ray)
		{
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer(Define.LAYER_GRID)))
			{
				if (hit.transform.CompareTag("DeletePlane"))
				{
					ShowTrashColor();
					return true;
				}
			}

			StopTrashColor();
			return false;
		}

		public void ShowTrashColor()
		{
			// The IsPlaying checks make repeated calls from OnTouchDown harmless, so the tween is
			// not restarted every frame.
			if (!m_AnimMat.IsPlaying())
			{
				m_AnimMat.Play();
			}
		}

		public void StopTrashColor()
		{
			if (m_AnimMat.IsPlaying())
			{
				m_AnimMat.Pause();
				// Pausing leaves the colour wherever the tween stopped, so it is reset to the
				// unlit colour.
				m_MatTrash.SetColor("_Color", TSingleton<ColorModule>.S.GetTrashColor(0));
			}
		}

		#region 飞出的礼包
		private FlyGiftItem CheckFlyGift(Ray ray)
		{
			RaycastHit hit;
			// Only the first object hit counts, so a gift behind another collider is not clicked.
			if (Physics.Raycast(ray, out hit, 1000))
			{
				return hit.transform.GetComponent<FlyGiftItem>();
			}
			return null;
		}
		#endregion

		private void GetLstGridSpawnItems()
		{
			int spawnSize = 0;

			m_ItemSpawn = m_TransPlaneSpawnParent.GetComponentsInChildren<GridItem>();
			// Shoot grid ids start after the spawn grids so every grid has a distinct id in
			// MergeMgr.
			spawnSize = m_ItemSpawn.Length;
			for (int i = 0; i < m_ItemSpawn.Length; i++)
			{
				m_ItemSpawn[i].Init(i, GridType.Spwan);
				TSingleton<MergeMgr>.S.AddDicGridItem(m_ItemSpawn[i]);
			}

			m_ItemShoot = m_TransPlaneShootParent.GetComponentsInChildren<GridItem>();

			//Id接上生产grid
			for (int i = 0; i < m_ItemShoot.Length; i++)
			{
				// Example: with 4 spawn grids, shoot grid 0 gets id 4 and shoot grid 2 gets id 6;
				// the tower at that grid's position uses the same id.
				int towerId = i + spawnSize;
				TMonoSingleton<TowerMgr>.S.InitTower(towerId, m_ItemShoot[i].transform.position);
				m_ItemShoot[i].Init(towerId, GridType.Shoot);
				TSingleton<MergeMgr>.S.AddDicGridItem(m_ItemShoot[i]);
			}
		}
	}
}

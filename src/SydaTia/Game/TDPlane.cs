/*
 * Holds one plane row. ReadRow stores the id, icon name, damage text, hit interval, dps, bullet
 * icon and bullet audio string. Reset then splits the audio string on "#" into LstPlaneAudio.
 * TDPlaneTable.SortAudio copies that list for PlaySoundByPlane, so Reset has to have built it
 * first.
 */
namespace SydaTia.Game {
using System.Collections.Generic;

public class TDPlane {
	#region TD_Field_Comment
	/// <value>
	/// Auto Generate Comment:Id
	/// </value>
	public int id {
		get {
			return (int)m_Id;
		}
	}

	/// <value>
	/// Auto Generate Comment:icon名字
	/// </value>
	public string iconName {
		get {
			return m_IconName;
		}
	}

	/// <value>
	/// Auto Generate Comment:伤害
	/// </value>
	public string dmg {
		get {
			return m_Dmg;
		}
	}

	/// <value>
	/// Auto Generate Comment:射击间隔
	/// </value>
	public float hitInterval {
		get {
			return (float)m_HitInterval;
		}
	}

	/// <value>
	/// Auto Generate Comment:dps
	/// </value>
	public float dps {
		get {
			return (float)m_Dps;
		}
	}

	/// <value>
	/// Auto Generate Comment:飞弹icon
	/// </value>
	public string bullectIcon {
		get {
			return m_BullectIcon;
		}
	}

	/// <value>
	/// Auto Generate Comment:炮发射时声音
	/// </value>
	public string bullectAudio {
		get {
			return m_BullectAudio;
		}
	}
	#endregion

	#region TD_Field
	/// <summary>
	/// Null until their column is read.
	/// </summary>
	private string m_IconName;
	private string m_Dmg;
	private string m_BullectIcon;
	private string m_BullectAudio;
	private EInt m_Id = (EInt)0;
	private EFloat m_HitInterval = (EFloat)0f;
	private EFloat m_Dps = (EFloat)0f;
	#endregion

	#region TD_Func
	public TDPlane()
	{
	}

	/// <summary>
	/// Runs after ReadRow inside TDPlaneTable.Parse. LstPlaneAudio stays null if this is never
	/// called.
	/// </summary>
	public void Reset()
	{
		m_LstPlaneAudio = Ixberex.Helper.String2ListString(m_BullectAudio, "#");
	}
	/// <summary>
	/// Seven slots, 0 to 6, as given by GetFieldHeadIndex. Strings, ints and floats each use their
	/// own reader call.
	/// </summary>
	public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
	{
		int fieldIdx;
		while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
		{
			switch (filedIndex[fieldIdx])
			{
			case 0:
					m_Id = (EInt)dataR.ReadInt();
				break;
			case 1:
					m_IconName = dataR.ReadString();
				break;
			case 2:
					m_Dmg = dataR.ReadString();
				break;
			case 3:
					m_HitInterval = (EFloat)dataR.ReadFloat();
				break;
			case 4:
					m_Dps = (EFloat)dataR.ReadFloat();
				break;
			case 5:
					m_BullectIcon = dataR.ReadString();
				break;
			case 6:
					m_BullectAudio = dataR.ReadString();
				break;
        default:	
				break;
			}
		}
	}

	public static Dictionary<string, int> GetFieldHeadIndex()
	{
		Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(7);
				dicFieldIndex.Add("Id", 0);
				dicFieldIndex.Add("IconName", 1);
				dicFieldIndex.Add("Dmg", 2);
				dicFieldIndex.Add("HitInterval", 3);
				dicFieldIndex.Add("Dps", 4);
				dicFieldIndex.Add("BullectIcon", 5);
				dicFieldIndex.Add("BullectAudio", 6);
		return dicFieldIndex;
	}
	#endregion

		/// <summary>
		/// Sound names for this plane, split from BullectAudio on "#".
		/// </summary>
		private List<string> m_LstPlaneAudio;
		public List<string> LstPlaneAudio {
			get {
				return m_LstPlaneAudio;
			}
		}
	}
}

/*
 * Loads TDPlane rows from the "plane" table, keyed by id. It also provides helpers that scale a
 * plane level and its fire rate against the table, and that play a random firing sound. SortAudio
 * copies each row's LstPlaneAudio into m_DicPlaneAudis, so it has to run after Parse.
 * PlaySoundByPlane does nothing for ids that SortAudio did not copy.
 */
namespace SydaTia.Game {
// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

public static class TDPlaneTable
{
	#region TD Start
	static void CompleteRowAdd(TDPlane tdData)
	{
	}

	#endregion

	#region 音效
	/// <summary>
	/// Plane id to sound names. It is filled only by SortAudio and is untouched by Parse or Reload.
	/// </summary>
	private static Dictionary<int, List<string>> m_DicPlaneAudis = new Dictionary<int, List<string>>();

	/// <summary>
	/// Returns the level as a fraction of the row count; the float cast keeps the division from
	/// truncating. Example: level 5 with 20 rows gives 0.25. With no rows, the float division
	/// yields infinity, or NaN for level 0, instead of throwing.
	/// </summary>
	public static float GetPowerPercent(int level) {
		return (float)level / count;
	}

	/// <summary>
	/// Returns the fire rate of this level relative to the row keyed count - 1, computed as (1 /
	/// own hitInterval) / (1 / reference hitInterval). Example: own 0.5 and reference 0.2 give 2 /
	/// 5 = 0.4. An unknown level returns 1. The reference row must exist, because GetData returns
	/// null otherwise.
	/// </summary>
	public static float GetSpeedRercent(int level) {
		var model = GetData(level);
		if (model == null) {
			return 1;
		}
		var max = 1.0f / GetData(count - 1).hitInterval;
		return 1.0f / model.hitInterval / max;
	}

	/// <summary>
	/// Call this once after Parse. The map is not cleared here, and Dictionary.Add throws
	/// ArgumentException for an id already present.
	/// </summary>
	public static void SortAudio()
	{
		for (int i = 0; i < dataList.Count; i++)
		{
			m_DicPlaneAudis.Add(dataList[i].id, dataList[i].LstPlaneAudio);
		}
	}

	public static void PlaySoundByPlane(int id)
	{
		if (m_DicPlaneAudis.ContainsKey(id))
		{
			List<string> lstSounds = m_DicPlaneAudis[id];
			if (lstSounds.Count > 0)
			{
				// RandomHelper picks an index in the list. The plane id and the chosen sound name
				// then go to the ShootAudioMgr singleton instance.
				string soundName = lstSounds[Ixberex.RandomHelper.Range(0, lstSounds.Count)];
				Ixberex.TMonoSingleton<ShootAudioMgr>.S.PlayShootSound(id, soundName);
			}
		}
	}
	#endregion

	#region TD_Manager
	private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "plane");

	public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

    //Key:id 			Value:defaultValue
    private static Dictionary<int, TDPlane> m_DataCache = new Dictionary<int, TDPlane>();
    private static List<TDPlane> m_DataList = new List<TDPlane>();

	/// <summary>
	/// Clears and refills the row stores but leaves m_DicPlaneAudis as it was.
	/// </summary>
	public static void Parse(byte[] fileData)
	{
		m_DataCache.Clear();
		m_DataList.Clear();

		Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] fieldIndex = dataR.GetFieldIndex(TDPlane.GetFieldHeadIndex());
		for(int i = 0; i < rowCount; i++)
		{
			TDPlane memberInstance = new TDPlane();
			memberInstance.ReadRow(dataR, fieldIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}

		Ixberex.Log.i(string.Format("Parse Success {0}", "TDPlane"));
	}

	/// <summary>
	/// A repeated id is logged and skipped, keeping the first row for that id.
	/// </summary>
	static void OnAddRow(TDPlane memberInstance)
	{
		int id = memberInstance.id;
		if (m_DataCache.ContainsKey(id))
		{
			Ixberex.Log.e(string.Format("Invaild,  TDPlaneTable Id already exists {0}", id));
		}
		else
		{
			m_DataCache.Add(id, memberInstance);
			m_DataList.Add(memberInstance);
		}
	}

	public static void Reload(byte[] fileData)
	{
		Parse(fileData);
	}

    public static int count
    {
        get
        {
            return m_DataCache.Count;
        }
    }

    public static List<TDPlane> dataList
    {
        get
        {
            return m_DataList;
        }
    }    
    /// <summary>
    /// Returns null with a warning for an unknown id.
    /// </summary>
    public static TDPlane GetData(int key)
    {            
        if (m_DataCache.ContainsKey(key))
        {
            return m_DataCache[key];
        }
        else
        {
            Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDPlane"));
        }

        return null;
    }
	#endregion
	}    
}

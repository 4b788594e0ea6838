/*
 * Loads TDGrade rows from the "grade" table into a dictionary keyed by id and a list in file
 * order. Each Parse or Reload clears and refills both. Each row is stored before its Reset runs,
 * but the stored entry is the same object, so the lists that Reset builds are on it once Parse
 * returns.
 */
namespace SydaTia.Game {
// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

public static class TDGradeTable
{
	#region TD Start
	static void CompleteRowAdd(TDGrade tdData)
	{
	}
	#endregion

	#region TD_Manager
	private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "grade");

	public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

    //Key:id 			Value:defaultValue
    private static Dictionary<int, TDGrade> m_DataCache = new Dictionary<int, TDGrade>();
    private static List<TDGrade> m_DataList = new List<TDGrade>();

	public static void Parse(byte[] fileData)
	{
		m_DataCache.Clear();
		m_DataList.Clear();

		Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] fieldIndex = dataR.GetFieldIndex(TDGrade.GetFieldHeadIndex());
		for(int i = 0; i < rowCount; i++)
		{
			TDGrade memberInstance = new TDGrade();
			memberInstance.ReadRow(dataR, fieldIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}

		Ixberex.Log.i(string.Format("Parse Success {0}", "TDGrade"));
	}

	/// <summary>
	/// A repeated id is logged and its row discarded, so the first row with that id is kept.
	/// </summary>
	static void OnAddRow(TDGrade memberInstance)
	{
		int id = memberInstance.id;
		if (m_DataCache.ContainsKey(id))
		{
			Ixberex.Log.e(string.Format("Invaild,  TDGradeTable Id already exists {0}", id));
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

    /// <summary>
    /// The same list object is returned across reloads, cleared and refilled in place.
    /// </summary>
    public static List<TDGrade> dataList
    {
        get
        {
            return m_DataList;
        }
    }    
    /// <summary>
    /// Returns null with a warning when the id is absent.
    /// </summary>
    public static TDGrade GetData(int key)
    {            
        if (m_DataCache.ContainsKey(key))
        {
            return m_DataCache[key];
        }
        else
        {
            Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDGrade"));
        }

        return null;
    }
	#endregion
	}    
}

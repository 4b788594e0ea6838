/*
 * Holds one grade row from serialized table data. ReadRow fills the raw fields column by column.
 * Reset, which TDGradeTable.Parse calls after each row is read, then splits the EnermyHp and
 * EnermyCount strings on "#" into LstGradeHp and LstEnermyCount. NeedExp, PiggyMaxCoin,
 * Damge_Value, EnermyCount, EnermyHp, BossHp and TargetGoals are kept as raw strings for callers
 * to convert. Only Id, PiggyCost, DiamondTime and DiamondRate are read as numbers. Both lists stay
 * null until Reset has run.
 */
namespace SydaTia.Game {
using System.Collections.Generic;

public class TDGrade {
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
	/// Auto Generate Comment:等级名称
	/// </value>
	public string gradeName {
		get {
			return m_GradeName;
		}
	}

	/// <value>
	/// Auto Generate Comment:装饰模型
	/// </value>
	public string decorate {
		get {
			return m_Decorate;
		}
	}

	/// <value>
	/// Auto Generate Comment:需要经验
	/// </value>
	public string needExp {
		get {
			return m_NeedExp;
		}
	}

	/// <value>
	/// Auto Generate Comment:猪存钱罐花费
	/// </value>
	public int piggyCost {
		get {
			return (int)m_PiggyCost;
		}
	}

	/// <value>
	/// Auto Generate Comment:猪存钱罐当前存储的金币数量
	/// </value>
	public string piggyMaxCoin {
		get {
			return m_PiggyMaxCoin;
		}
	}

	/// <value>
	/// Auto Generate Comment:世界boss每次棒子造成的伤害
	/// </value>
	public string damge_Value {
		get {
			return m_Damge_Value;
		}
	}

	/// <value>
	/// Auto Generate Comment:各个关卡尸潮数量
	/// </value>
	public string enermyCount {
		get {
			return m_EnermyCount;
		}
	}

	/// <value>
	/// Auto Generate Comment:敌人血量
	/// </value>
	public string enermyHp {
		get {
			return m_EnermyHp;
		}
	}

	/// <value>
	/// Auto Generate Comment:boss血量
	/// </value>
	public string bossHp {
		get {
			return m_BossHp;
		}
	}

	/// <value>
	/// Auto Generate Comment:过关目标
	/// </value>
	public string targetGoals {
		get {
			return m_TargetGoals;
		}
	}

	/// <value>
	/// Auto Generate Comment:时钟的增加时间
	/// </value>
	public int diamondTime {
		get {
			return (int)m_DiamondTime;
		}
	}

	/// <value>
	/// Auto Generate Comment:时钟的增加金币倍率
	/// </value>
	public float diamondRate {
		get {
			return (float)m_DiamondRate;
		}
	}
	#endregion

	#region TD_Field
	/// <summary>
	/// Null until their column is read, so a column missing from the file leaves its property null.
	/// </summary>
	private string m_IconName;
	private string m_GradeName;
	private string m_Decorate;
	private string m_NeedExp;
	private string m_PiggyMaxCoin;
	private string m_Damge_Value;
	private string m_EnermyCount;
	private string m_EnermyHp;
	private string m_BossHp;
	private string m_TargetGoals;
	/// <summary>
	/// Numeric fields start at 0.
	/// </summary>
	private EInt m_Id = (EInt)0;
	private EInt m_PiggyCost = (EInt)0;
	private EInt m_DiamondTime = (EInt)0;
	private EFloat m_DiamondRate = (EFloat)0f;
	#endregion

	#region TD_Func
	public TDGrade()
	{
	}

	/// <summary>
	/// Builds the derived lists from strings that ReadRow has already filled. Ixberex.Helper splits
	/// them with "#" as the separator, giving strings for HP and ints for counts. Calling this
	/// again rebuilds both lists from the current strings.
	/// </summary>
	public void Reset()
	{
		m_LstGradeHp = Ixberex.Helper.String2ListString(m_EnermyHp, "#");
		m_LstEnermyCount = Ixberex.Helper.String2ListInt(m_EnermyCount, "#");
	}
	public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
	{
		int fieldIdx;
		while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
		{
			// The slot number from filedIndex chooses the field. ReadInt, ReadString or ReadFloat
			// is used to match that field's stored type.
			switch (filedIndex[fieldIdx])
			{
			case 0:
					m_Id = (EInt)dataR.ReadInt();
				break;
			case 1:
					m_IconName = dataR.ReadString();
				break;
			case 2:
					m_GradeName = dataR.ReadString();
				break;
			case 3:
					m_Decorate = dataR.ReadString();
				break;
			case 4:
					m_NeedExp = dataR.ReadString();
				break;
			case 5:
					m_PiggyCost = (EInt)dataR.ReadInt();
				break;
			case 6:
					m_PiggyMaxCoin = dataR.ReadString();
				break;
			case 7:
					m_Damge_Value = dataR.ReadString();
				break;
			case 8:
					m_EnermyCount = dataR.ReadString();
				break;
			case 9:
					m_EnermyHp = dataR.ReadString();
				break;
			case 10:
					m_BossHp = dataR.ReadString();
				break;
			case 11:
					m_TargetGoals = dataR.ReadString();
				break;
			case 12:
					m_DiamondTime = (EInt)dataR.ReadInt();
				break;
			case 13:
					m_DiamondRate = (EFloat)dataR.ReadFloat();
				break;
        default:	
				break;
			}
		}
	}

	/// <summary>
	/// Fourteen header names mapped to the slot numbers that ReadRow switches on.
	/// </summary>
	public static Dictionary<string, int> GetFieldHeadIndex()
	{
		Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(14);
				dicFieldIndex.Add("Id", 0);
				dicFieldIndex.Add("IconName", 1);
				dicFieldIndex.Add("GradeName", 2);
				dicFieldIndex.Add("Decorate", 3);
				dicFieldIndex.Add("NeedExp", 4);
				dicFieldIndex.Add("PiggyCost", 5);
				dicFieldIndex.Add("PiggyMaxCoin", 6);
				dicFieldIndex.Add("Damge_Value", 7);
				dicFieldIndex.Add("EnermyCount", 8);
				dicFieldIndex.Add("EnermyHp", 9);
				dicFieldIndex.Add("BossHp", 10);
				dicFieldIndex.Add("TargetGoals", 11);
				dicFieldIndex.Add("DiamondTime", 12);
				dicFieldIndex.Add("DiamondRate", 13);
		return dicFieldIndex;
	}
	#endregion

		/// <summary>
		/// Entries split from EnermyHp, kept as strings.
		/// </summary>
		private List<string> m_LstGradeHp;
		public List<string> LstGradeHp {
			get {
				return m_LstGradeHp;
			}
		}
		/// <summary>
		/// Entries split from EnermyCount, converted to ints by String2ListInt.
		/// </summary>
		private List<int> m_LstEnermyCount;
		public List<int> LstEnermyCount {
			get {
				return m_LstEnermyCount;
			}
		}
	}
}

// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// One enemy row with seven integer settings and five float settings. TDEnermyTable stores each
    /// row under its id. The properties expose the stored EInt and EFloat values cast to int and
    /// float.
    /// </summary>
    public class TDEnermy
    {
        #region TD_Field_Comment

        ///<value>
        ///Auto Generate Comment:ID
        ///</value>
        public int id
        {
            get
            {
                return (int)m_Id;
            }
        }

        ///<value>
        ///Auto Generate Comment:出现批次
        ///</value>
        public int releaseCount
        {
            get
            {
                return (int)m_ReleaseCount;
            }
        }

        ///<value>
        ///Auto Generate Comment:移动速度
        ///</value>
        public int moveTime
        {
            get
            {
                return (int)m_MoveTime;
            }
        }

        ///<value>
        ///Auto Generate Comment:默认移动状态受击次数
        ///</value>
        public int hit
        {
            get
            {
                return (int)m_Hit;
            }
        }

        ///<value>
        ///Auto Generate Comment:默认叠加次数
        ///</value>
        public int totalHit
        {
            get
            {
                return (int)m_TotalHit;
            }
        }

        ///<value>
        ///Auto Generate Comment:旋转0度时的命中次数
        ///</value>
        public int spawningHit
        {
            get
            {
                return (int)m_SpawningHit;
            }
        }

        ///<value>
        ///Auto Generate Comment:满状态时候的命中次数
        ///</value>
        public int fullHit
        {
            get
            {
                return (int)m_FullHit;
            }
        }

        ///<value>
        ///Auto Generate Comment:模型倍率
        ///</value>
        public float size
        {
            get
            {
                return (float)m_Size;
            }
        }

        ///<value>
        ///Auto Generate Comment:默认高度
        ///</value>
        public float defaultHeight
        {
            get
            {
                return (float)m_DefaultHeight;
            }
        }

        ///<value>
        ///Auto Generate Comment:旋转速度
        ///</value>
        public float rotateSpeed
        {
            get
            {
                return (float)m_RotateSpeed;
            }
        }

        ///<value>
        ///Auto Generate Comment:默认Z轴偏移
        ///</value>
        public float spawnZ
        {
            get
            {
                return (float)m_SpawnZ;
            }
        }

        ///<value>
        ///Auto Generate Comment:边缘敌人偏移值
        ///</value>
        public float edgeZ
        {
            get
            {
                return (float)m_EdgeZ;
            }
        }
        #endregion

        #region TD_Field
        /// <summary>
        /// Integer columns, each 0 until ReadRow assigns it, so a column absent from the file
        /// leaves 0.
        /// </summary>
        private EInt m_Id = (EInt)0;
        private EInt m_ReleaseCount = (EInt)0;
        private EInt m_MoveTime = (EInt)0;
        private EInt m_Hit = (EInt)0;
        private EInt m_TotalHit = (EInt)0;
        private EInt m_SpawningHit = (EInt)0;
        private EInt m_FullHit = (EInt)0;
        /// <summary>
        /// Float columns, which default to 0f in the same way when their column is absent.
        /// </summary>
        private EFloat m_Size = (EFloat)0f;
        private EFloat m_DefaultHeight = (EFloat)0f;
        private EFloat m_RotateSpeed = (EFloat)0f;
        private EFloat m_SpawnZ = (EFloat)0f;
        private EFloat m_EdgeZ = (EFloat)0f;
        #endregion

        #region TD_Func

        public TDEnermy()
        {

        }

        /// <summary>
        /// Nothing is derived after reading. This differs from TDGrade and TDPlane, which split
        /// string columns in their Reset.
        /// </summary>
        public void Reset()
        {
        }
        /// <summary>
        /// Columns arrive in file order, not slot order. MoreFieldOnRow yields the next column
        /// index, or -1 when the row ends, and filedIndex maps that index to the slot number that
        /// picks the case. Wherever the "Hit" column sits in the file, its filedIndex entry is the
        /// 3 given in GetFieldHeadIndex, so its value lands in m_Hit.
        /// </summary>
        public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
        {
            int fieldIdx;
            while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[fieldIdx])
                {
                    // Cases 0 to 6 use ReadInt and cases 7 to 11 use ReadFloat, so a column's slot
                    // decides which reader call takes its value.
                    case 0:
                        m_Id = (EInt)dataR.ReadInt();
                        break;
                    case 1:
                        m_ReleaseCount = (EInt)dataR.ReadInt();
                        break;
                    case 2:
                        m_MoveTime = (EInt)dataR.ReadInt();
                        break;
                    case 3:
                        m_Hit = (EInt)dataR.ReadInt();
                        break;
                    case 4:
                        m_TotalHit = (EInt)dataR.ReadInt();
                        break;
                    case 5:
                        m_SpawningHit = (EInt)dataR.ReadInt();
                        break;
                    case 6:
                        m_FullHit = (EInt)dataR.ReadInt();
                        break;
                    case 7:
                        m_Size = (EFloat)dataR.ReadFloat();
                        break;
                    case 8:
                        m_DefaultHeight = (EFloat)dataR.ReadFloat();
                        break;
                    case 9:
                        m_RotateSpeed = (EFloat)dataR.ReadFloat();
                        break;
                    case 10:
                        m_SpawnZ = (EFloat)dataR.ReadFloat();
                        break;
                    case 11:
                        m_EdgeZ = (EFloat)dataR.ReadFloat();
                        break;
                    // Slots outside 0 to 11 leave every field unchanged.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps header names to slot numbers. The twelve entries here and the twelve cases in
        /// ReadRow must be kept in step, and the capacity of 12 matches the entry count.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(12);
            dicFieldIndex.Add("Id", 0);
            dicFieldIndex.Add("ReleaseCount", 1);
            dicFieldIndex.Add("MoveTime", 2);
            dicFieldIndex.Add("Hit", 3);
            dicFieldIndex.Add("TotalHit", 4);
            dicFieldIndex.Add("SpawningHit", 5);
            dicFieldIndex.Add("FullHit", 6);
            dicFieldIndex.Add("Size", 7);
            dicFieldIndex.Add("DefaultHeight", 8);
            dicFieldIndex.Add("RotateSpeed", 9);
            dicFieldIndex.Add("SpawnZ", 10);
            dicFieldIndex.Add("EdgeZ", 11);
            return dicFieldIndex;
        }

        #endregion
    }
}

/*
 * Holds one row of the cannon box table, keyed by cannon level, with four '#'-separated strings
 * for free and AD level and weight values. ReadRow stores the raw strings, and Reset then parses
 * each into an integer list exposed by the Lst properties. GetFieldHeadIndex gives the
 * header-name-to-field-number map that ReadRow's switch cases use, so the two must change
 * together.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class TDCannonBox
    {
        public int cannon_level
        {
            get { return m_Cannon_level; }

        }
		/// <summary>
		/// These lists are assigned only in Reset, so they stay null until Reset runs after
		/// ReadRow.
		/// </summary>
		public List<int> LstRandomFree
        {
            get { return m_LstRandomFree; }
        }
        public List<int> LstRandomFreeWeight
        {
            get { return m_LstRandomFreeWeight; }
        }
        public List<int> LstRandomAd
        {
            get { return m_LstRandomAd; }
        }
        public List<int> LstRandomAdWeight
        {
            get { return m_LstRandomAdWeight; }
        }
        public string random_level_free
        {
            get { return m_Random_level_free; }

        }
        public string random_weight_free
        {
            get { return m_Random_weight_free; }

        }
        public string random_level_AD
        {
            get { return m_Random_level_AD; }

        }
        public string random_weight_AD
        {
            get { return m_Random_weight_AD; }

        }
        
		private List<int> m_LstRandomFree; 
		private List<int> m_LstRandomFreeWeight;
		private List<int> m_LstRandomAd; 
		private List<int> m_LstRandomAdWeight;
		private string m_Random_level_free;private string m_Random_weight_free;private string m_Random_level_AD;private string m_Random_weight_AD;private EInt m_Cannon_level = 0;

        /// <summary>
        /// Must run after ReadRow has stored the strings; each one is split on '#' by
        /// Helper.String2ListInt, and calling it again rebuilds all four lists from the current
        /// strings.
        /// </summary>
        public void Reset()
        {
			m_LstRandomFree = Helper.String2ListInt(m_Random_level_free, "#");
			m_LstRandomFreeWeight = Helper.String2ListInt(m_Random_weight_free, "#");
			m_LstRandomAd = Helper.String2ListInt(m_Random_level_AD, "#");
			m_LstRandomAdWeight = Helper.String2ListInt(m_Random_weight_AD, "#");
		}


        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int indexOnRow = 0;
            while ((indexOnRow = dataR.MoreFieldOnRow()) != -1)
            {   
                // Columns are matched through filedIndex rather than by position, so the source
                // columns may come in any order; unknown field numbers fall to default and store
                // nothing.
                switch (filedIndex[indexOnRow])
				{
					case 0:
						m_Cannon_level = dataR.ReadInt();
						break;
					case 1:
						m_Random_level_free = dataR.ReadString();
						break;
					case 2:
						m_Random_weight_free = dataR.ReadString();
						break;
					case 3:
						m_Random_level_AD = dataR.ReadString();
						break;
					case 4:
						m_Random_weight_AD = dataR.ReadString();
						break;
					default :
						break;
				}
            }
        }
        
        /// <summary>
        /// Keys must match the table's column headers exactly, and each value must equal the case
        /// label in ReadRow that reads that column.
        /// </summary>
        public static Dictionary<string,int> GetFieldHeadIndex()
		{
			Dictionary<string,int> _dic = new Dictionary<string,int>(5);
			_dic.Add("Cannon_level",0);
			_dic.Add("Random_level_free",1);
			_dic.Add("Random_weight_free",2);
			_dic.Add("Random_level_AD",3);
			_dic.Add("Random_weight_AD",4);
			return _dic;
		}

    }
}

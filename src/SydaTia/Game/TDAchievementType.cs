/*
 * Holds one row of the achievement type table: an id and a process string. ReadRow fills both from
 * a data stream reader, and GetFieldHeadIndex supplies the header-name-to-field-number map that
 * the reader's column indexes are resolved against.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class TDAchievementType
    {
        public int id
        {
            get { return m_Id; }

        }
        public string process
        {
            get { return m_Process; }

        }
        
		private string m_Process;private EInt m_Id = 0;

        /// <summary>
        /// There are no derived fields to rebuild after a row is read, so nothing happens here.
        /// </summary>
        public void Reset() {}


        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int indexOnRow = 0;
            while ((indexOnRow = dataR.MoreFieldOnRow()) != -1)
            {   
                // filedIndex turns the current column position into a field number from
                // GetFieldHeadIndex; any number other than 0 or 1 falls to default and stores
                // nothing.
                switch (filedIndex[indexOnRow])
				{
					case 0:
						m_Id = dataR.ReadInt();
						break;
					case 1:
						m_Process = dataR.ReadString();
						break;
					default :
						break;
				}
            }
        }
        
        public static Dictionary<string,int> GetFieldHeadIndex()
		{
			Dictionary<string,int> _dic = new Dictionary<string,int>(2);
			_dic.Add("Id",0);
			_dic.Add("Process",1);
			return _dic;
		}

    }
}

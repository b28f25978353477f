/*
 * Stores per-tile flags for one map in flat arrays: a passability code plus transparency, safety
 * and bubble-point booleans. FakeCtr runs when the object comes from the class cache. It reads the
 * tile counts and grid size from a MapTileParam and allocates all four arrays with arrayLen
 * entries. The Set*List and Set*Index methods then fill the arrays, and the Is* queries read them
 * by flat index. The queries return false for any index outside the array.
 */
namespace Tower
{
    public class MapTileParam: IParam
    {
        public int		                xNum;
        public int		                yNum;
        public float	                xGridSize;
        public float	                yGridSize;

        /// <summary>
        /// Length of each flag array; nothing here checks it against xNum × yNum.
        /// </summary>
        public int		                arrayLen;
    }

    public class CMapTile: IClassCache
    {
        private int[]		            m_isPassList;
        private bool[]		            m_isLucencyList;
        private bool[]		            m_isSafetyList;
        private bool[]		            m_isBubblePointList;

        private int		                m_xNum;
        private int		                m_yNum;

        private float		            m_xGridSize;
        private float		            m_yGridSize;
        
        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);	
	
	        var mParam          = (MapTileParam)data;
	        m_xNum	            = mParam.xNum;
	        m_yNum	            = mParam.yNum;
	        m_xGridSize	        = mParam.xGridSize;
	        m_yGridSize	        = mParam.yGridSize;
	
	        m_isLucencyList		= new bool[mParam.arrayLen];
	        m_isPassList		= new int[mParam.arrayLen];	
	        //添加安全区判断和泡点地图判断
	        m_isSafetyList		= new bool[mParam.arrayLen];
	        m_isBubblePointList = new bool[mParam.arrayLen];
	
        }

        public void SetxNum(int xNum)
        {
	        m_xNum= xNum;
        }

        public int GetxNum()
        {
	        return m_xNum;
        }

        public void SetyNum(int yNum)
        {
	        m_yNum= yNum;
        }

        public int GetyNum()
        {
	        return m_yNum;
        }

        public float GetGridSizeX()
        {
	        return m_xGridSize;
        }

        public float GetGridSizeY()
        {
	        return m_yGridSize;
        }

        /// <summary>
        /// Takes whole numbers, so fractional grid sizes can only come in through FakeCtr.
        /// </summary>
        public void SetGridSize(int xGridSize,int yGridSize)
        {
	        m_xGridSize	= xGridSize;
	        m_yGridSize	= yGridSize;
        }


        /// <summary>
        /// Returns the internal array itself, so any write by the caller changes this tile map.
        /// </summary>
        public int[] GetIsPassList()
        {
	        return m_isPassList;
        }


        /// <summary>
        /// There is no range check here, unlike the Is* queries: an index outside 0..arrayLen-1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void SetIsPassIndex(int a,int v)
        {
	        m_isPassList[a]= v;
        }
         
        public void SetIsLucencyIndex(int a, bool v)
        {
	        m_isLucencyList[a]= v;
        }

        public void SetIsSafetyIndex(int a, bool v)
        {
	        m_isSafetyList[a]= v;
        }

        public void SetIsBubblePointIndex(int a, bool v)
        {
	        m_isBubblePointList[a]= v;
        }



        public void SetIsPassList(int[] isPassList)
        {

	        // Copies as many entries as the input holds. A shorter input leaves the remaining
	        // entries as they were; a longer one throws once it passes arrayLen. The other list
	        // setters behave the same way.
	        for (int i = 0; i < isPassList.Length; ++i)
	        {
		
		        m_isPassList[i]= isPassList[i];
	
	        }

        }

        public void SetIsLucencyList(bool[] isLucencyList)
        {
	        for (int i = 0; i < isLucencyList.Length; ++i)
	        {
		
		        m_isLucencyList[i]= isLucencyList[i];
	
	        }
        }

        public void SetIsSafetyList(bool[] isSafetyList)
        {
	        for (int i = 0; i < isSafetyList.Length; ++i)
	        {
		
		        m_isSafetyList[i]= isSafetyList[i];
	
	        }
        }

        public void SetIsBubblePointList(bool[] isBubblePointList)
        {
	        for (int i = 0; i < isBubblePointList.Length; ++i)
	        {
		
		        m_isBubblePointList[i]= isBubblePointList[i];
	
	        }
        }

        public bool IsPass(int idx,int type)
        {
	        if(idx>=0 && idx<m_isPassList.Length)
	        {
		        // Type 1 passes only tiles coded 1; every other type passes any code except 2. So
		        // code 0 fails type 1 but passes type 2, code 1 passes both, and code 2 fails
		        // both.
		        if((type == 1 && m_isPassList[idx] == 1) || (type != 1 && m_isPassList[idx] != 2))
		        {
			
			        return true;
		        }
		        else
		        {
			        return false;
		        }
	
	        }
	        return false;
        }       

        //透明判断
        public bool IsLucency(int idx)
        {
	        if(idx >= 0 && idx < m_isLucencyList.Length)
	        {
		        return m_isLucencyList[idx];
	        }
	
	        return false;
        }

        public bool IsSafety(int idx)
        {
	        if(idx >= 0 && idx < m_isSafetyList.Length)
	        {
		        return m_isSafetyList[idx];
	        }
	
	        return false;
        }

        public bool IsBubblePoint(int idx)
        {
	        if(idx >= 0 && idx < m_isBubblePointList.Length)
	        {
		        return m_isBubblePointList[idx];
	        }
	
	        return false;
        }

}








}

/*
 * Keeps the current map in a lazily created CMap singleton and streams the 2D view's grid cells.
 * Load reads the map config and optionally builds the 3D or 2D view. It then sizes path finding to
 * the tile grid, loads tile flags into CMapTileManager, starts sound, announces the map change and
 * arms the bubble-point timer. UnLoad undoes this and frees resources; Load refuses to run again
 * until UnLoad clears the loaded flag. Tile queries and path finding pass m_id to CMapTileManager
 * and the A* seeker. CMap2D builds a cell grid and, on camera moves, shows the cells within a
 * margin around the view.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    public class CMap
    {
        /// <summary>
        /// Groups one A* result: the path points, their count and the start and end cells.
        /// </summary>
        private struct AStarResult
        {
            public List<Vec2> path;
            public int len;
            public Vec2 start;
            public Vec2 end;
        }


        private static CMap m_instance = null;

        //是否初始化加载
        private bool m_loaded;
        //是否异步计算A*寻路
        private bool m_asyncSeekPath;

        /// <summary>
        /// Stays -1 until Load runs, and UnLoad does not reset it.
        /// </summary>
        private int m_id = -1;

        //地下平铺
        private GameObject m_groudObj;

        //地图大小
        private Vector2 m_mapRect = Vector2.zero;

        //是否显示血条
        private bool m_isShowHP = true;

        //是否显现他人的血条
        private bool m_isRoleShowHP = true;

        //是否是泡点地图
        private bool m_isBubblePoint = false;

        /// <summary>
        /// Id of the bubble-point timer. Load and UnLoad both remove it before anything else, so
        /// this class keeps at most one such timer.
        /// </summary>
        private ulong m_timerId;

        AsyncAStarPathSeeker m_astarPathSeeker;

        AStar.CPathSeeker m_pathSeeker;

        //2D/3D地图
        CMap2D m_mapView;
        CMap3D m_map3dView;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain a CMap; path finding starts out on the
        /// synchronous seeker.
        /// </summary>
        private CMap()
        {
            m_pathSeeker = AStar.CPathSeeker.GetInstance();
            m_asyncSeekPath = false;
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static CMap GetInstance()
        {
            if(m_instance == null)
            {
                m_instance = new CMap();
            }
            return m_instance;
        }

        //加载地图
        public void Load(int id,Vector3 centerPos,bool loadView = true)
        {
            if(m_loaded)
            {
                Debuger.Err("CMap.log: 地图已经加载");
                return;
            }
            this.m_id = id;
            // The flag is set before the config lookup. If the id has no t_mapBean, the method
            // returns with the map marked loaded and nothing built, and UnLoad is needed before
            // another Load.
            m_loaded = true;

            Data.Beans.t_mapBean t_mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_id);
            if (null == t_mapBean)
            {
                return;
            }
         
            m_isShowHP = (t_mapBean.t_blood_display == 1 ? true : false);
            m_isRoleShowHP = (t_mapBean.t_map_hpshow == 1 ? true : false);
            

            // m_mapRect is only set by LoadMapView, so when loadView is false the grid counts
            // below use whatever rect it already holds.
            if(loadView){
                this.LoadMapView(centerPos);
            }

            if (m_asyncSeekPath)
            {
                // The seeker grid is the map rect divided by the tile size, rounded up: a 40 × 30
                // map with 0.5 tiles gives 80 × 60 cells. Both branches pass the same counts; they
                // differ only in which seeker receives them.
                m_astarPathSeeker.ChangeObstacle(this, 12000, (int)Mathf.Ceil(m_mapRect.x / CMapSetting.MapTileSize.x), (int)Mathf.Ceil(m_mapRect.y / CMapSetting.MapTileSize.y));
                m_astarPathSeeker.Start(_SeekPathCallback, _ChangeObstacleCallback);
            }
            else
            {
                m_pathSeeker.SetComputer(this);
                m_pathSeeker.SetNum(12000, (int)Mathf.Ceil(m_mapRect.x / CMapSetting.MapTileSize.x), (int)Mathf.Ceil(m_mapRect.y / CMapSetting.MapTileSize.y));
            }

            // Tile flags are loaded after the seeker is given this CMap, whose GetCost and
            // passability checks read those flags through CMapTileManager.
            CMapTileManager.GetInstance().LoadMapGridData(this.m_id, t_mapBean.t_bundleFile);


            // Without the view its files may still be downloading: the music is played once they
            // are in (CMapService).
            if (loadView)
            {
                PlayBGM();
            }
            MapSoundManager.GetInstance().Initialize(m_id);

            //地图切换完成
            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeMap_Event);

            //重置挂机点
            HangPointManager.GetInstance().Reset();

            // Clears any bubble-point timer left from the previous map before deciding whether to
            // start a new one.
            CTimerManager.GetInstance().RemoveId(m_timerId);

            // The integer parameter of global config entry 10177 is passed as both the first and
            // second AddTimer arguments. This lookup runs for every map, whether or not it has
            // bubble points.
            float value = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10177).t_int_param;
            if (t_mapBean.t_hadBubblePoint == 1)                //是否是泡点
            {
                // _Updata is the callback handed to this timer, and the timer id is kept for later
                // removal.
                m_timerId = CTimerManager.GetInstance().AddTimer(value, value, -1, this, _Updata);
            }
            else
            {
                //如果不是泡点地图，结束泡点
                if (m_isBubblePoint)
                {
                    // m_isBubblePoint can still be true from the previous map. In that case,
                    // entering a map without bubble points shows the leave tip once and clears the
                    // state.
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<Data.Beans.t_languageBean , int>(120029).t_content);
                    m_isBubblePoint = false;                                                //泡点状态改变
                }
                StaticParam.sPromptParam.m_isPrompt = false;                                //非泡点地图不显示泡点标识
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);

            }
        }

        //加载地图视图
        public void LoadMapView(Vector3 centerPos)
        {
            // Looks the config up again by m_id, so Load must set the id first; without a config
            // row, nothing changes.
            Data.Beans.t_mapBean t_mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_id);
            if (null == t_mapBean)
            {
                return;
            }

     

            if (CMapSetting.IsMap3D)
            {                                                               
                // The 3D view object is created once and initialised again for each map.
                if(m_map3dView == null)                               
                    m_map3dView = new CMap3D();
                m_map3dView.Initialize(m_id, centerPos);
                // Map size is the config width and height divided by 100, so 4000 × 3000 gives a
                // 40 × 30 rect.
                m_mapRect.Set(t_mapBean.t_width / 100f, t_mapBean.t_height / 100f);
            }
            else
            {
                if (m_mapView == null)
                    m_mapView = new CMap2D();
                // The 2D height is divided by EntityPosReviseZ, giving 30 / 0.707 ≈ 42.43 at 45
                // degrees. The rect is set before m_mapView.Initialize, because CMap2D reads it
                // through GetMapRect. CMap2D._LoadMap multiplies the factor back in to count rows.
                m_mapRect.Set(t_mapBean.t_width / 100f, t_mapBean.t_height / 100f / CMapSetting.EntityPosReviseZ);
                m_mapView.Initialize(m_id, centerPos);
                // The ground object arrives through this callback, so m_groudObj stays null until
                // the request completes; UnLoad recycles whatever it holds at that time.
                SingletonTemplate<Resource>.Singleton.Request("Map_Groud", (res) =>
                {
                    m_groudObj = SingletonTemplate<Resource>.Singleton.GetLoadedObj(res) as GameObject;
                }
                    );
            }
           
        }

        /// <summary>
        /// The async seeker callbacks only queue a MessageHandle message that carries their
        /// results.
        /// </summary>
        void _ChangeObstacleCallback(bool obj)
        {
            MessageHandle.GetInstance().AddMsg((int)EMessageID.HTTP_CHANGEOBSTACLE_FINISH_CALLBACK, obj);
        }

        void _SeekPathCallback(List<Vec2> path,int len)
        {
            MessageHandle.GetInstance().AddMsg((int)EMessageID.HTTP_SEEKPATH_FINISH_CALLBACK, path,len);
        }

        public void PlayBGM()
        {
            // Plays the configured BGM for m_id; nothing happens if the map has no config row.
            Data.Beans.t_mapBean t_mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_id);

            if (t_mapBean != null)
            {
                CAudioManager.GetInstance().PlayBGM(t_mapBean.t_bgm);
            }




        }

        /// <summary>
        /// Timer callback. It checks CRole's position, converted with FixWorldPos, against the
        /// bubble-point tiles and acts only when the state changes. Entering shows language entry
        /// 120028 and sets the prompt; leaving shows 120029 and clears it. Both cases dispatch
        /// UpdateBubblePointWnd.
        /// </summary>
        void _Updata(IParam obj)
        {
            //泡点和不泡点切换
            if (m_isBubblePoint == false)
            {
                if (true == IsBubblePointByMapPosition(CMapSetting.FixWorldPos(CRole.GetInstance().GetPosition())))                  //主角目前所在的位置泡点
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<Data.Beans.t_languageBean, int>(120028).t_content);
                    m_isBubblePoint = true;
                    StaticParam.sPromptParam.m_isPrompt = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);
                }
            }
            else
            {
                if (false == IsBubblePointByMapPosition(CMapSetting.FixWorldPos(CRole.GetInstance().GetPosition())))                 //主角目前所在的位置不泡点
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<Data.Beans.t_languageBean, int>(120029).t_content);
                    m_isBubblePoint = false;
                    StaticParam.sPromptParam.m_isPrompt = false;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);
                }

            }        
        }

        //是否是泡点
        public bool IsBubblePointByMapPosition(Vector3 pos)
        {
            // Expects a position already converted with FixWorldPos, as _Updata passes; unlike
            // IsSafeByMapPosition, it does not convert the position itself. Only X and Z are used.
            return CMapTileManager.GetInstance().IsBubblePointByMapPosition(m_id, pos.x, pos.z);
        }

        public bool IsSafeByMapPosition(Vector3 pos)
        {
            // Converts here, so callers pass the unconverted position.
            pos = CMapSetting.FixWorldPos(pos);
            return CMapTileManager.GetInstance().IsSafetyByMapPosition(m_id,pos.x,pos.z);
        }

        public Vector2 GetMapRect()
        {
            return m_mapRect;
        }

        public void UnLoad()
        {
            // Only stopping the async seeker and tearing down the view depend on flags. The timer
            // removal, audio stop and memory release below run on every call.
            if(m_asyncSeekPath)
            {
                m_astarPathSeeker.Stop();
            }

            if(m_loaded)
            {
                if (CMapSetting.IsMap3D)
                {
                    if (m_map3dView != null)
                        m_map3dView.Uninitialize();
                }
                else
                {
                    // The 2D branch returns the Map_Groud request and recycles the ground object
                    // before the view releases its cells.
                    SingletonTemplate<Resource>.Singleton.ReturnObj("Map_Groud");
                    SingletonTemplate<Resource>.Singleton.RecycleObj(m_groudObj);
                    if (m_mapView != null)
                        m_mapView.Uninitialize();
                }
                m_loaded = false;
            }


            CTimerManager.GetInstance().RemoveId(m_timerId);
            //地图关闭的时候取消音乐
            CAudioManager.GetInstance().StopBGM();
            MapSoundManager.GetInstance().UnInitialize();

            //切地图时需要释放内存
            ResManager.Singleton.ClearCache();
            // Asset groups are released by name, then GCByTime runs; the heavier ResManager.GC
            // runs only when the SDK reports low memory.
            ResManager.Singleton.GCByName("mod_collection");
            ResManager.Singleton.GCByName("mod_monster");
            ResManager.Singleton.GCByName("mod_boss");
            ResManager.Singleton.GCByName("mod_drop");
            ResManager.Singleton.GCByName("mod_npc");
            ResManager.Singleton.GCByName("snd_");
            ResManager.Singleton.GCByTime();


            if (SDKManager.Singleton.IsLowMemory())
            {
                Debuger.Log("切地图时低内存。。。。。。。。。。。。。深度gc");
                ResManager.Singleton.GC();
            }




            // Unity's unused-asset unload, the Lua collector and the .NET collector run last,
            // after the resource manager has dropped its references.
            Resources.UnloadUnusedAssets();
            GameLauncher.Singleton.LuaGC();
            System.GC.Collect();
        }

        //根据格子坐标计算cost
        public int GetCost(int column, int row)
        {
            // Step cost for the A* seeker: 10 for a cell that passes under type 2, and -1
            // otherwise.
            if(true == CMapTileManager.GetInstance().IsPassByGridPosition(m_id,column, row,2))
            {
               
                return 10;
            }
            else
            {
                 
                return -1;
            }
            
        

        }

        //根据格子坐标计算障碍
        public bool IsTailWalkAbleByGrid(int x, int y)
        {
         
            // Takes grid column and row rather than map coordinates, and uses
            // IsPassByGridPosition's default type.
            return CMapTileManager.GetInstance().IsPassByGridPosition(m_id, x, y);

        
        }

        //判断某个坐标是否能行走
        public bool IsTileWalkAble(Vector3 pos, int type = 1)
        {
            return CMapTileManager.GetInstance().IsPassByMapPosition(m_id,pos.x,pos.z,type);
        }

        public bool IsTileWalkAbleByXYZ(float x, float y,float z, int type = 1)
        {
            // y is accepted but never used; only x and z reach the tile lookup.
            return CMapTileManager.GetInstance().IsPassByMapPosition(m_id, x , z ,type);
        }

        //判断九个点的方法
        public bool IsTileWalkAbleByNinePoint(Vector3 pos)
        {
            // Returns true if the centre point or any of its eight neighbours one tile away (0.5
            // units with the default tile size) is passable. A point beside an open tile therefore
            // counts as walkable.
            float tile_x = CMapSetting.MapTileSize.x;
            float tile_y = CMapSetting.MapTileSize.y;

            if( (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x, pos.z)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x + tile_x, pos.z)) ||
                 (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x , pos.z + tile_y)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x + tile_x, pos.z + tile_y)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x - tile_x, pos.z)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x , pos.z - tile_y)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x - tile_x, pos.z - tile_y)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x - tile_x, pos.z + tile_y)) ||
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x + tile_x, pos.z - tile_y)) || 
                (true == CMapTileManager.GetInstance().IsPassByMapPosition(m_id, pos.x , pos.z))
               )       
               return true;
            else
                return false;
        }

        //判断某个坐标是否透明
        public bool IsTileAlpha(Vector3 pos)
        {
            // Transparency flag of the tile under X and Z; Y is ignored.
            return CMapTileManager.GetInstance().IsLucencyByMapPosition(m_id, pos.x, pos.z);
        }

        public int GetMapID()
        {
            return m_id;
        }


        //判断人物和怪物等等的血条是否显示
        public bool GetIsShowHP()
        {
            return m_isShowHP;
        }

        //判断怪物等等的血条是否显示
        public bool GetIsRoleShowHP()
        {
            return m_isRoleShowHP;
        }



        //寻路
        public bool BeginSeekPath(int startX,int startY,int endX,int endY)
        {
           // An unpassable end cell is only logged; the search is still started and its result
           // returned.
           if (false == CMapTileManager.GetInstance().IsPassByGridPosition(m_id,endX,endY))
            {
                UnityEngine.Debug.LogError("AStar寻路的终点位置不可移动：" + m_id + endX + endY);
            } 
           return m_pathSeeker.BeginSeekPath(startX,startY,endX,endY);
        }

        /// <summary>
        /// Runs the seeker under a total limit and a per-frame depth, then turns the final node
        /// into turning points scaled by the tile size. path is null when the seeker yields no
        /// node. The return value is the depth reached.
        /// </summary>
        public int ContinueSeekPath(int total, int deepthPreFrame, out List<UnityEngine.Vector3> path)
        {
            AStar.CNode node = null;
            int deepth = 0;
            m_pathSeeker.ContinueSeekPath(total, deepthPreFrame, out node,  out deepth);
            if (node != null)
            {
                path = m_pathSeeker.GetInflectionPoints(node, CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y);
            }
            else
            {
                path = null;
            }
            
            return deepth;
        }

        /// <summary>
        /// Synchronous search with limits 140000 and 100. It returns null when BeginSeekPath fails
        /// or no node comes back.
        /// </summary>
        public List<UnityEngine.Vector3> SeekPath(int startX, int startY, int endX, int endY)
        {
            List<UnityEngine.Vector3> path = null;
            if (BeginSeekPath(startX, startY, endX, endY))
            {
                ContinueSeekPath(140000, 100, out path);
            }
            return path;
        }


        internal void AsyncSeekPath(int startX, int startY, int endX, int endY)
        {
            // Load passed _SeekPathCallback to this seeker's Start, so results return through that
            // callback.
            m_astarPathSeeker.SeekPath(startX, startY, endX, endY);
        }

        internal void SeekPathFinish()
        {
            m_astarPathSeeker.Finish();
        }


    }
}


namespace Tower
{
    /// <summary>
    /// Streams the 2D map as a grid of Map2DGridRect-sized cells. Initialize builds every cell.
    /// Each camera move then calls _Refresh, which shows the cells near the clamped view centre.
    /// </summary>
    public class CMap2D : IClassCache
    {
        /// <summary>
        /// Indexed [column][row]; built in _LoadMap and emptied in Uninitialize.
        /// </summary>
        CMap2DGrid[][] m_gridList = null;//视图层的格子;

        /// <summary>
        /// Bounds of the cells shown by the last full refresh. They are -1 until the first refresh,
        /// and _Refresh reads them to skip work.
        /// </summary>
        Vector2 m_topright;
        Vector2 m_leftdown;
        /// <summary>
        /// Camera position at the last refresh; _Refresh compares against it to ignore small moves.
        /// </summary>
        Vector3 m_lastPos;

        Vector3 m_centerPos;

        float m_viewWid;
        float m_viewHei;

        float m_gridWid;
        float m_gridHei;

        float m_mapWid;//地图宽
        float m_mapHei;//地图高

        float m_loadDis;//地图格子加载范围（超过视野范围）

        int m_mapId;   //地图Id

        bool m_forceUpdate;    //强制刷新
        List<string> strList = null;

        //Map2D表现时的容器节点
        private CMap2DGridGo m_container = CClassCacheManager.New<CMap2DGridGo>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_topright.Set(-1, -1);
            m_leftdown.Set(-1, -1);
            m_lastPos.Set(-10, -10, -10);
            m_centerPos.Set(0, 0, 0);
        }

        public override void FakeDtr()
        {

        }

        void _LoadMap()
        {                                                         
            // mapHei was divided by EntityPosReviseZ in CMap.LoadMapView, so multiplying restores
            // the config height. A 40 × 30 map with 5.12 cells gives ceil(7.81) = 8 columns and
            // ceil(5.86) = 6 rows.
            int num_wid = Mathf.CeilToInt(m_mapWid / m_gridWid);
            int num_hei = Mathf.CeilToInt(m_mapHei * CMapSetting.EntityPosReviseZ / m_gridHei);

            int map_file_id = 0;
            Data.Beans.t_mapBean t_mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
            if (t_mapBean != null)
            {
                map_file_id = t_mapBean.t_map_file_id;
            }

           
            // One parameter object serves every cell, since each cell's FakeCtr copies its fields;
            // it goes back to the cache after the loop.
            Map2DGridParam data = CClassCacheManager.New<Map2DGridParam>();
            m_gridList = new CMap2DGrid[num_wid][];

            strList = null;

            int index = 0;
            for (int i = 0; i < num_wid; i++)
            {
                m_gridList[i] = new CMap2DGrid[num_hei];

                for (int j = 0; j < num_hei; j++)
                {
                    data.gridResName = "map2d_grid_sr";
                     
                    data.x = i;
                    data.y = j;
                    data.vt.Set(m_gridWid, m_gridHei);

                    if (strList != null && (num_wid * num_hei) == strList.Count)
                    {
                        data.gridCellResName = strList[index];
                        index += 1;
                    }
                    else
                    {
                        // Sprite name built from the map file id, column and row, each padded to
                        // two digits: file 3, column 1, row 4 gives map_03_01_04.
                        data.gridCellResName = string.Format("map_{0:00}_{1:00}_{2:00}", map_file_id, i, j);
                    }

                    m_gridList[i][j] = CClassCacheManager.New<CMap2DGrid>(data);
                }
            }

            CClassCacheManager.Delete(data);
        }

        void _SetGridRect(Vector2 vec)
        {
            m_gridWid = vec.x;
            m_gridHei = vec.y;
        }

        void _SetMapRect(Vector2 vec)
        {
            m_mapWid = vec.x;
            m_mapHei = vec.y;        
        }

        public void Initialize(int id, Vector3 pos)
        {
            // Releases the previous grid and this object's event listeners first, so a new map
            // does not register _Refresh twice.
            this.Uninitialize();
            m_mapId = id;

            m_container.Load("Map2D_Root");
            Vector3 rotation = Vector3.zero;
            // The root is tilted by CameraAngle - 90 on X (-45 at 45 degrees) and placed at
            // GetMap2DPos.
            rotation.Set(CMapSetting.CameraAngle - 90, 0, 0);
            m_container.SetRotation(rotation);
            m_container.SetPosition(CMapSetting.GetMap2DPos());

            //视图投影层格子长宽//
            _SetGridRect(CMapSetting.Map2DGridRect);
            // With 5.12 cells, the load margin is 0.512.
            m_loadDis = Mathf.Max(m_gridWid, m_gridHei) / 10f;

            //地图长宽//
            _SetMapRect(CMap.GetInstance().GetMapRect());

            //视图长宽，计算出来的//
            m_viewHei = CMapSetting.CameraSize * 2;
            // View height is twice CameraSize, which is 8; the width follows the screen aspect, so
            // 8 × 720 / 1280 = 4.5.
            m_viewWid = m_viewHei * ((float)Screen.width / (float)Screen.height);
                    
            _LoadMap();

            m_topright.Set(-1,-1);
            m_leftdown.Set(-1,-1);

            Vector3Param mParam = CClassCacheManager.New<Vector3Param>();
            mParam.value = pos;
            // m_forceUpdate makes this first refresh bypass both early exits, so the starting area
            // is shown before any camera event.
            m_forceUpdate = true;
            _Refresh(mParam);
            m_forceUpdate = false;
            CClassCacheManager.Delete(mParam);

            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event,_Refresh,this);
        }

        void _Refresh(IParam param)
        {
            Vector3Param mParam = (Vector3Param)param;
            Vector3 posCenter = mParam.value;

            //距离判断//
            if(!m_forceUpdate && Vector3.Distance(posCenter,m_lastPos) < m_loadDis / 2)
            {
                return;
            }
            m_lastPos.Set(posCenter.x, posCenter.y, posCenter.z);

            m_centerPos.Set(posCenter.x, posCenter.y, posCenter.z);
            // The camera position is shifted by CameraReviseValueZ (12 at 45 degrees) and scaled
            // by EntityPosReviseZ to get the 2D view centre. The clamp below then keeps the whole
            // view inside the map.
            m_centerPos.z += CMapSetting.CameraReviseValueZ;
            m_centerPos.z *= CMapSetting.EntityPosReviseZ;

            Vector2 realPos;
            realPos.x = Mathf.Clamp(m_centerPos.x,m_viewWid / 2,m_mapWid - m_viewWid / 2);
            realPos.y = Mathf.Clamp(m_centerPos.z,m_viewHei / 2,m_mapHei - m_viewHei / 2);
            // Returns early when the bounds from the last full refresh still enclose the view with
            // the required margins.
            if(!m_forceUpdate && m_topright.x - realPos.x - m_viewWid/2 > m_loadDis && m_topright.y - realPos.y - m_viewHei/2 > m_loadDis)
            {
                if((m_topright.x - realPos.x - m_viewWid/2 - m_gridWid < m_loadDis) || m_topright.x == m_viewWid) 
                {
                    if((m_topright.y - realPos.y - m_viewHei/2 - m_gridHei < m_loadDis) || m_topright.y == m_viewHei)
                    {
                        if(realPos.x - m_leftdown.x - m_viewWid/2 < m_loadDis && realPos.y - m_leftdown.y - m_viewHei/2 < m_loadDis)
                        {
                            if(realPos.x - m_leftdown.x - m_viewWid/2 + m_gridWid > m_loadDis || m_leftdown.x == m_gridWid) 
                            {
                                if(realPos.y - m_leftdown.y - m_viewHei/2 + m_gridHei > m_loadDis || m_leftdown.y == m_gridHei)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }             
            }
                
            // Half extents of the area whose cell centres get shown: half the view, plus half a
            // cell, plus the margin. With the numbers above that is 2.25 + 2.56 + 0.512 = 5.322
            // across and 4 + 2.56 + 0.512 = 7.072 up.
            float x_rect = m_viewWid / 2 + m_gridWid / 2 + m_loadDis;
            float y_rect = m_viewHei / 2 + m_gridHei / 2 + m_loadDis;

            //加一个格子冗余//
            int x_count = (int)Mathf.Ceil((m_viewWid + x_rect) / m_gridWid);
            // With those values, x_count = ceil(9.822 / 5.12) = 2 and y_count = 3. Below, x_count
            // / 2 is integer division, so a centre X of 10 starts at column floor(1.95 - 1) = 0.
            // The loops cover x_count + 1 columns and y_count + 1 rows.
            int y_count = (int)Mathf.Ceil((m_viewHei + y_rect) / m_gridHei);

            int x_num = (int)Mathf.Floor(realPos.x / m_gridWid - x_count / 2);
            int y_num = (int)Mathf.Floor(realPos.y / m_gridHei - y_count / 2);
            
            // The bounds are reset to values that any shown cell replaces through Max and Min.
            m_topright.x = 0;
            m_topright.y = 0;
            m_leftdown.x = m_mapWid * 2;
            m_leftdown.y = m_mapHei * 2;

            Vector2 pos;
            pos.x = -1;
            pos.y = -1;
            CMap2DGrid grid = null;
            for(int i = x_num; i <= x_num + x_count; i++)
            {
                // A column past the grid end stops the scan, and negative columns are skipped;
                // rows are handled the same way below.
                if(m_gridList.Length <= i)
                {
                    break;
                }
                else if(i < 0)
                {
                    continue;
                }
                for(int j = y_num;j <= y_num + y_count; j++)
                {
                    if(m_gridList[i].Length <= j)
                    {
                        break;
                    }
                    else if(j < 0)
                    {
                        continue;
                    }
                    grid = m_gridList[i][j];
                    if(grid != null)
                    {
                        pos.x = i * m_gridWid + m_gridWid/2;
                        pos.y = j * m_gridHei + m_gridHei/2;

                        // A cell is shown when its centre lies within x_rect and y_rect of the
                        // view centre; Show does nothing for a cell that is already shown.
                        if(Mathf.Abs(pos.x - realPos.x) <= x_rect && Mathf.Abs(pos.y - realPos.y) <= y_rect)
                        {   
                            grid.Show(m_container);

                            m_topright.x = Mathf.Max(m_topright.x,pos.x + m_gridWid/2);
                            m_topright.y = Mathf.Max(m_topright.y,pos.y + m_gridHei/2);                        
                            m_leftdown.x = Mathf.Min(m_leftdown.x,pos.x + m_gridWid/2);
                            m_leftdown.y = Mathf.Min(m_leftdown.y,pos.y + m_gridHei/2);
                        }
                        else
                        {
                                                        
                            grid.Hide();
                        }
                    }
                    grid = null;
                }
            }
        }

        public void Uninitialize()
        {                                           
            if(m_gridList != null)
            {
                for(int i = 0;i < m_gridList.Length; i++)
                {                                         
                    for(int j = 0;j < m_gridList[i].Length; j++)
                    {
                        // Each cell unloads its object if it was shown and goes back to the class
                        // cache. Removing this object's listeners afterwards drops the _Refresh
                        // subscription.
                        m_gridList[i][j].Dispose();
                        CClassCacheManager.Delete(m_gridList[i][j]);
                    }
                }
            }
            m_gridList = null;
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

    }
}

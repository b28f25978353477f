//地图块管理
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Tower
{
    /// <summary>
    /// Keeps one parsed tile grid per map id, loaded on first query from the map config's bundle
    /// file. It answers pass, transparency, safety and bubble-point queries by cell coordinate or
    /// map position.
    /// </summary>
    public class CMapTileManager : CResourceAsker
    {
        public CMapTileManager()
            : base()
        {
            
        }

        static private CMapTileManager m_instance = null;

        static public CMapTileManager GetInstance()
        {
            if (CMapTileManager.m_instance == null)
            {
                // m_mapIdTMapGrid is created only in FakeCtr, so the queries below need FakeCtr to
                // have run on this instance.
                CMapTileManager.m_instance = CClassCacheManager.New<CMapTileManager>();
            }
            return CMapTileManager.m_instance;
        }

        private Dictionary<int, CMapTile> m_mapIdTMapGrid;
        private string m_client = "client_";

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_mapIdTMapGrid = new Dictionary<int,CMapTile>();
        }

        public override void FakeDtr()
        {
 
        }

        //加载地图块数据
        public void LoadMapGridData(int mapId, string mapFile)
        {
            // Example: mapFile "m01" becomes the key "client_m01".
            string key = string.Format("{0}{1}", m_client, mapFile);
            UnityEngine.TextAsset res = _LoadObjSync(key,null, typeof(UnityEngine.TextAsset)) as TextAsset;
            // On a failed load nothing is cached, so the next query through _GetMapGrid tries to
            // load again.
            if (res == null)
            {
                Debuger.Err(new object[] { "读取文件失败，增加客户端前缀client_:         " + mapFile });
                return;
            }
            _AnalysisData(mapId, res);
        }
        
        

        //解析文件
        private void _AnalysisData(int mapId, TextAsset pb)
        {
            try
            {
                // Expected layout: int xNum, int yNum, float cell width, float cell height. Then
                // one record per cell in row order (y outer, x inner): int pass value, then bools
                // for transparency, safety and bubble point.
                byte[] bytes = pb.bytes;
                int offset = 0;
                MapTileParam param = CClassCacheManager.New<MapTileParam>();
                param.xNum = XBuffer.ReadInt(bytes, ref offset);
                param.yNum = XBuffer.ReadInt(bytes, ref offset);
                param.xGridSize = XBuffer.ReadFloat(bytes, ref offset);
                param.yGridSize = XBuffer.ReadFloat(bytes, ref offset);
                // Example: xNum 4, yNum 3 gives 12 cells. The cell (x 1, y 2) is stored at index
                // 2*4+1 = 9, the same formula the queries use.
                param.arrayLen = param.xNum * param.yNum;
                CMapTile mapGrid = CClassCacheManager.New<CMapTile>(param);
                int index = 0;
                for (int y = 0; y < param.yNum; ++y)
                {
                    for (int x = 0; x < param.xNum; ++x)
                    {
                        mapGrid.SetIsPassIndex(index, XBuffer.ReadInt(bytes, ref offset));
                        mapGrid.SetIsLucencyIndex(index, XBuffer.ReadBool(bytes, ref offset));
                        mapGrid.SetIsSafetyIndex(index, XBuffer.ReadBool(bytes, ref offset));
                        mapGrid.SetIsBubblePointIndex(index, XBuffer.ReadBool(bytes, ref offset));
                        ++index;
                    }
                }
                CClassCacheManager.Delete(param);
                // If a grid already exists for this map id, the first one stays cached and the
                // newly parsed grid is not stored.
                if (!m_mapIdTMapGrid.ContainsKey(mapId))
                {
                    m_mapIdTMapGrid.Add(mapId, mapGrid);
                }
            }
            catch (Exception)
            {
                // Any read error, such as a truncated file, lands here. No grid is cached, so
                // later queries retry the load.
                Debuger.Err(new object[] { "文件读取失败，请转换文件重新导入" });
            }
        }

        //阻挡

        //根据玩家块坐标判断阻挡
        public bool IsPassByGridPosition(int mapId, int x, int y, int type = 1)
        {
            CMapTile mapGrid = _GetMapGrid(mapId);
            // An unknown or unloadable map reports false, the same as a blocked cell.
            if (mapGrid == null) return false;
            // Coordinates at or past the grid's column or row count are logged and answered false.
            if (x >= mapGrid.GetxNum() || y >= mapGrid.GetyNum())
            {
                Debuger.Err(new object[] { "根据玩家地图坐标算玩家块坐标越界。地图", x, mapGrid.GetxNum(), y, mapGrid.GetyNum() });
                return false;
            }
            // Example: xNum 100, x 5, y 2 gives index 205.
            int index = y * mapGrid.GetxNum() + x;
            // type is passed through unchanged to CMapTile.IsPass.
            return mapGrid.IsPass(index, type);
        }

        //根据玩家地图坐标判断阻挡
        public bool IsPassByMapPosition(int mapId, float mapx, float mapy, int type = 1)
        {
            CMapTile mapGrid = _GetMapGrid(mapId);//地图大小
            if (mapGrid == null) return false;

            // Map position becomes a cell by floor division. Example: mapx 7.9 with cell width 2
            // gives floor(3.95) = 3.
            int x = (int)System.Math.Floor((float)(mapx / mapGrid.GetGridSizeX()));
            int y = (int)System.Math.Floor((float)(mapy / mapGrid.GetGridSizeY()));
            // The same upper-bound check as the cell-coordinate query, applied after conversion.
            if (x >= mapGrid.GetxNum() || y >= mapGrid.GetyNum())
            {
                Debuger.Err(new object[] { "根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y });
                return false;
            }
            int index = y * mapGrid.GetxNum() + x;
            return mapGrid.IsPass(index, type);
        }

        //透明

        //根据玩家地图坐标判断是否透明
        public bool IsLucencyByMapPosition(int mapId, float mapx, float mapy)
        {
            CMapTile mapGrid = _GetMapGrid(mapId);//地图大小
            if (mapGrid == null) return false;

            // Same position-to-cell mapping as IsPassByMapPosition, reading the transparency flag
            // instead.
            int x = (int)System.Math.Floor((float)(mapx / mapGrid.GetGridSizeX()));
            int y = (int)System.Math.Floor((float)(mapy / mapGrid.GetGridSizeY()));
            if (x >= mapGrid.GetxNum() || y >= mapGrid.GetyNum())
            {
                Debuger.Err(new object[] { "根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y });
                return false;
            }
            int index = y * mapGrid.GetxNum() + x;
            return mapGrid.IsLucency(index);
        }

		//根据玩家地图坐标判断是否安全区
        public bool IsSafetyByMapPosition(int mapId, float posX, float posY)
        {
            CMapTile mapGrid = _GetMapGrid(mapId);
            if (mapGrid == null) return false;

            // Same mapping again. Returns false for a missing grid or an out-of-range cell, as
            // well as for an unsafe cell.
            int x = (int)System.Math.Floor((float)(posX / mapGrid.GetGridSizeX()));
            int y = (int)System.Math.Floor((float)(posY / mapGrid.GetGridSizeY()));
            if (x >= mapGrid.GetxNum() || y >= mapGrid.GetyNum())
            {
                Debuger.Err(new object[] { "根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y });
                return false;
            }
            int index = y * mapGrid.GetxNum() + x;
            return mapGrid.IsSafety(index);
        }
		
		//根据玩家地图坐标判断冒泡区域
        public bool IsBubblePointByMapPosition(int mapId, float posX, float posY)
        {
            CMapTile mapGrid = _GetMapGrid(mapId);
            if (mapGrid == null) return false;

            // Same mapping, reading the bubble-point flag stored last in each cell record.
            int x = (int)System.Math.Floor((float)(posX / mapGrid.GetGridSizeX()));
            int y = (int)System.Math.Floor((float)(posY / mapGrid.GetGridSizeY()));
            if (x >= mapGrid.GetxNum() || y >= mapGrid.GetyNum())
            {
                Debuger.Err(new object[] { "根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y });
                return false;
            }
            int index = y * mapGrid.GetxNum() + x;
            return mapGrid.IsBubblePoint(index);
        }

        //获得地格大小
        public void GetGridSize(int mapId, ref float gridX, ref float gridY)
        {
            CMapTile mapGrid = null;
            // Unlike the queries, this only reads the cache and never triggers a load. gridX and
            // gridY are left unchanged when no grid is cached.
            if (m_mapIdTMapGrid.TryGetValue(mapId, out mapGrid) && mapGrid != null)
            {
                gridX = mapGrid.GetGridSizeX();
                gridY = mapGrid.GetGridSizeY();
            }
        }

        private CMapTile _GetMapGrid(int mapId)
        {
            // Loads lazily using the map config's t_bundleFile. A missing config row or a failed
            // load returns null.
            if (!m_mapIdTMapGrid.ContainsKey(mapId))
            {
                Data.Beans.t_mapBean bean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(mapId);
                if (bean != null)
                {
                    LoadMapGridData(mapId, bean.t_bundleFile);
                }
            }
            return m_mapIdTMapGrid.ContainsKey(mapId) ? m_mapIdTMapGrid[mapId] : null;
        }

        
    }
}

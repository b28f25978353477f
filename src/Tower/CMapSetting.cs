/*
 * Holds static camera and projection settings read by the map code. Initialize must run first,
 * because it derives the radian, the Z correction factors and the tile size from the configured
 * camera angle. The 2D helpers also read CMap's current map rect. Because IsMap3D returns true,
 * PlaneToMapPos, FixMapPos and FixWorldPos return positions as given. GetRealViewPos lifts a
 * position onto the ground by raycasting.
 */
using UnityEngine;

namespace Tower
{
    public class CMapSetting
    {
        //竖屏适配
        public static float ScreenWidth = 720f;
        public static float ScreenHeight = 1280f;


        public static float             CameraFieldOfView;
        public static Vector2           Map2DGridRect; 
        public static int               CameraAngle;
        public static float             CameraRadian;
        public static float             CameraSize;
        public static float             EntityPosReviseZ;
        public static int               CameraHeight;
        public static float             CameraReviseValueZ;

        public static Vector2           MapTileSize;


        public static bool   IsMap3D
        { 
            get {
                return true;           
            }
        }

        public static void Initialize()
        {
            // Global config entry 10118 supplies the camera angle in degrees; when it is missing,
            // 45 is used.
            Data.Beans.t_globalBean t_globalBean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10118);
            if (t_globalBean != null)
            {
                CameraAngle = t_globalBean.t_int_param;
            }
            else
            {
                CameraAngle = 45;
            }

            Map2DGridRect = new Vector2(5.12f, 5.12f);
            // At 45 degrees, CameraRadian ≈ 0.785, EntityPosReviseZ = sin 45° ≈ 0.707 and
            // CameraReviseValueZ = 12 / tan 45° = 12.
            CameraRadian = Mathf.PI * CameraAngle / 180f;
            CameraSize = 4f;
            CameraFieldOfView = 48f;
            EntityPosReviseZ = Mathf.Sin(CameraRadian);
            CameraHeight = 12;
            CameraReviseValueZ = CameraHeight / Mathf.Tan(CameraRadian);    
            MapTileSize = new Vector2(0.5f, 0.5f);
        }

        private static float _GetMap2DHei()
        {   
            return Mathf.Max(CMap.GetInstance().GetMapRect().x, CMap.GetInstance().GetMapRect().y);   
        }

        public static Vector3 GetMap2DPos()
        {   
            Vector3 pos;
            pos.x = 0;
            pos.y = -_GetMap2DHei();
            // Takes the larger map side times the cotangent of the camera angle: a 40 × 30 map at
            // 45 degrees gives (0, -40, 40).
            pos.z = Mathf.Tan(Mathf.PI/2 - CameraRadian) * _GetMap2DHei();
            
            return pos;
        }

        public static Vector3 PlaneToMapPos(Vector3 pos)
        {
            if (IsMap3D)
            {
                return pos;
            }

            //先求相机高度HEI对应的投射点pos到地图左下角的最短距离为hei1//

            float angle = CameraRadian;
            float hei1 = _GetMap2DHei() / Mathf.Sin(angle);
            //从相机投射过来的直线与pos直线的夹角180-angle所构成的三角形中求得最短边(即点到直线的距离)为hei3//
            float hei3 = hei1 - pos.z * Mathf.Cos(angle);
            //另一边即投射点Y方向上的增量//
            float dHeiY = hei3 * Mathf.Cos(angle);
            //另一边即投射点Z方向上的增量//
            float dHeiZ = hei3 * Mathf.Sin(angle);
            pos.y -= dHeiZ;
            pos.z += dHeiY;

            return pos;
        }

        public static void FixMapPos(ref Vector3 vec)
        {
            if (IsMap3D)
            {
                return;
            }
            // Dividing Z by sin(angle) here undoes FixWorldPos, which multiplies by it: at 45
            // degrees a Z of 10 becomes about 14.14 and back.
            vec.z = vec.z / CMapSetting.EntityPosReviseZ;
        }

        public static Vector3 FixWorldPos(Vector3 vec)
        {
            if (IsMap3D)
            {
                return vec;
            }
            vec.z = vec.z * CMapSetting.EntityPosReviseZ;
            return vec;
        }

        //计算真实世界的XZY
        //传入XY（Z=0）的表现层坐标
        static Vector3 tmpPos = new Vector3(0, 4000, 0);
        public static Vector3 GetRealViewPos(Vector3 pos)
        {
            if (IsMap3D)
            {
                tmpPos.x = pos.x;
                tmpPos.y = 4000f;
                tmpPos.z = pos.z;
                Ray r = new Ray(tmpPos, Vector3.down);
                RaycastHit hit;
                // Casts straight down from height 4000 for 8000 units against the Map3D and Ground
                // layers. On a hit, the ground height is added to pos.y, so pos.y acts as an
                // offset above the ground. With no hit, pos is returned unchanged. tmpPos is one
                // static buffer that every call reuses.
                if (Physics.Raycast(r, out hit, 8000, LayerMask.GetMask(new string[] { "Map3D", "Ground" })))
                {
                    pos.y += hit.point.y;
                }
            }
            return pos;
        }
    }
    }

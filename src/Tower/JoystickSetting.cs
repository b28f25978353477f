/*
 * Holds joystick tuning values as static fields: zone sizes, touch area and anchor layout,
 * offsets, dynamic-touch flags and texture names. Every field is mutable and shared, so a change
 * made anywhere is seen by every reader in the process.
 */
using UnityEngine;

namespace Tower
{
	public class JoystickSetting
	{
		public static float deadZone = 36;
		public static float zoneRadius = 26;

		public static float touchSize = 28;
		public static float range = 11;

		public static int area = 1;      //1: 全屏 2: 左侧  3: 右侧
		public static int joyAnchor = 7; //操纵杆布局方式  1..9 

		public static float offsetX = 30;
		public static float offsetY = 60;

		public static bool dynamicJoystick;     //是否量动态触摸
		public static bool isFollowFinger;       //量动触摸方式下 是否跟随手指

		public static string areaTextureName = "UI_zjm_czgd_01"; //触摸范围贴图名称
		public static string touchTextureName = "UI_zjm_czgd_02"; //触摸贴图名称

		/// <summary>
		/// No default is given, so this texture name starts as null.
		/// </summary>
		public static string deadTextureName;                  //死区贴图名称
		public static bool showArea = true;                     //显示触摸范围
		public static bool showTouch = true;                    //显示触摸图标

		public static bool showDead = false;							 //是否显示死区范围
	}
}

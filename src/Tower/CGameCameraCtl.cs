/*
 * Drives the single main game camera. Init reads the third-person distance, height and pitch from
 * global config 19104, builds the camera and subscribes to events. Role-position events set the
 * target, a map change makes the next target a snap instead of a glide, and shake events start a
 * field-of-view shake. Update, called with the fixed delta, either advances a shake or moves the
 * camera by the current view mode. CameraChangePos_Event is broadcast after god-view moves, snaps
 * and shake steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Data.Beans;

namespace Tower
{
	public class CGameCameraCtl
	{
		public static CGameCameraCtl GetInstance()
		{
			if (CGameCameraCtl.m_instance == null)
			{
				CGameCameraCtl.m_instance = new CGameCameraCtl();
			}
			return CGameCameraCtl.m_instance;
		}

		public void Init()
		{
			// The string holds three '+'-separated numbers, parsed with invariant culture so a '.'
			// decimal point works on any locale: distance, height and pitch.
			string s = ConfigBean.getBean<t_globalBean, int>(19104).t_string_param;
			string[] array = s.Split(new char[]
			{
				'+'
			});
			this.distance = Convert.ToSingle(array[0], CultureInfo.InvariantCulture);
			this.height = Convert.ToSingle(array[1], CultureInfo.InvariantCulture);
			this.rotation_x = Convert.ToSingle(array[2], CultureInfo.InvariantCulture);
			this.m_shakeSize = 0;
			this.m_shakedTime = 0;
			this.m_shakeFrameCount = 0;
			this.m_shakeFpsTime = 0f;
			this.m_shakeSpaceFrame = 0f;
			// Offsets added to the role position: index 0 on x, index 1 on z.
			this.m_offset = new float[]
			{
				0f,
				1.6f
			};
			this.m_speed = 5f;
			// Starts in map-change state, so the first role position snaps the camera.
			this.m_changeMap = true;
			this.m_shakeFlag = false;
			// Filled by _SetBorderPos on each map change.
			this.m_borderPos = new Dictionary<string, float>();
			this.m_borderPos.Add("up", 0f);
			this.m_borderPos.Add("down", 0f);
			this.m_borderPos.Add("left", 0f);
			this.m_borderPos.Add("right", 0f);
			this.m_beforeShakePos = default(Vector3);
			this.m_targetPosition = default(Vector3);
			this.m_transPos = default(Vector3);
			this.m_rotation = default(Vector3);
			this._CreateMapCamera();
			this._AddListener();
		}

		public GameObject GetCamera()
		{
			return this.m_camera;
		}

		public Camera GetComCamera()
		{
			return this.m_comCamera;
		}

		public void Uninit()
		{
			this._RemoveListener();
			UnityEngine.Object.Destroy(this.m_camera);
		}

		private void _RemoveListener()
		{
			Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
		}

		private void _AddListener()
		{
			Global.g_eventDispatcher.AddEventListener(EEventID.RolePosForCameraChange_Event, new Action<IParam>(this._GetRolePos), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.ShowMapCamera_Event, new Action<IParam>(this._ShowMapCamera), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.HideMapCamera_Event, new Action<IParam>(this._HideMapCamera), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.ChangeMap_Event, new Action<IParam>(this._ChangeMap), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.CameraShake_Event, new Action<IParam>(this._StartShake), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.CameraViewChange, new Action<IParam>(this._ListenStateChange), this);
		}

		private void _StartShake(IParam obj)
		{
			// The second check catches a destroyed Unity object, which compares equal to null
			// while the reference remains.
			if (this.m_camera == null || this.m_camera.Equals(null))
			{
				return;
			}
			if (!CGameSetting.GetInstance().ShakeCamera.GetValue<bool>())
			{
				return;
			}
			// shakes holds the strength, the number of shake steps and the Update calls between
			// steps.
			StaticParam.CCameraShakeEventParam ccameraShakeEventParam = (StaticParam.CCameraShakeEventParam)obj;
			int[] shakes = ccameraShakeEventParam.m_shakes;
			this.m_shakeSize = shakes[0];
			this.m_shakeFrameCount = shakes[1];
			this.m_shakeSpaceFrame = (float)shakes[2];
			this.m_shakedTime = 0;
			Debuger.Log("镜头震动", this.m_shakeSize, this.m_shakeFrameCount, this.m_shakeSpaceFrame);
			this.m_shakerFpsFrame = 0;
			// The camera returns to this position when the shake ends.
			this.m_beforeShakePos = this.m_targetPosition;
		}

		private void _ChangeMap(IParam obj)
		{
			this.m_changeMap = true;
			this._SetBorderPos();
		}

		/// <summary>
		/// The view extents come from CameraSize and the screen aspect; e.g. 5 on a 1920x1080
		/// screen gives a width of 8.89. Each border keeps that much map in view, with ReviseZ
		/// scaling z, and subtracts the offsets that _GetRolePos adds. For example, a map width of
		/// 100 puts the right border at 91.11.
		/// </summary>
		private void _SetBorderPos()
		{
			Vector2 vector = default(Vector2);
			vector.y = CMapSetting.CameraSize;
			vector.x = vector.y * (float)Screen.width / (float)Screen.height;
			Vector2 mapRect = CMap.GetInstance().GetMapRect();
			this.m_borderPos["up"] = (mapRect.y * CMapSetting.EntityPosReviseZ - vector.y) / CMapSetting.EntityPosReviseZ - this.m_offset[1];
			this.m_borderPos["down"] = vector.y / CMapSetting.EntityPosReviseZ - this.m_offset[1];
			this.m_borderPos["left"] = vector.x - this.m_offset[0];
			this.m_borderPos["right"] = mapRect.x - vector.x - this.m_offset[0];
		}

		private void _HideMapCamera(IParam obj)
		{
			if (this.m_comCamera != null)
			{
				this.m_comCamera.enabled = false;
			}
		}

		private void _ShowMapCamera(IParam obj)
		{
			if (this.m_comCamera != null)
			{
				this.m_comCamera.enabled = true;
			}
			Vector3Param vector3Param = CClassCacheManager.New<Vector3Param>(null);
			vector3Param.value = this.m_camera.transform.position;
			Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, vector3Param);
			CClassCacheManager.Delete(vector3Param);
		}

		private void _GetRolePos(IParam obj)
		{
			// A parameter of the wrong type throws here; a null one is skipped below.
			StaticParam.CChangePostionEventParam cchangePostionEventParam = (StaticParam.CChangePostionEventParam)obj;
			if (cchangePostionEventParam != null)
			{
				Vector3 postion = cchangePostionEventParam.m_postion;
				this.m_targetPosition.x = postion.x;
				this.m_targetPosition.z = postion.z;
				// The camera sits CameraHeight above the role and CameraReviseValueZ behind it on
				// z, shifted forward by the 1.6 offset.
				this.m_targetPosition.y = CMapSetting.CameraHeight + postion.y;
				this.m_targetPosition.x = this.m_targetPosition.x + this.m_offset[0];
				this.m_targetPosition.z = this.m_targetPosition.z - CMapSetting.CameraReviseValueZ + this.m_offset[1];
				// After a map change, the camera jumps to the target instead of gliding, and
				// m_transPos is synced so later smoothing starts from there.
				if (this.m_changeMap)
				{
					this.m_camera.transform.position = this.m_targetPosition;
					this.m_changeMap = false;
					this.m_transPos = this.m_targetPosition;
					Vector3Param vector3Param = CClassCacheManager.New<Vector3Param>(null);
					vector3Param.value = this.m_targetPosition;
					Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, vector3Param);
					CClassCacheManager.Delete(vector3Param);
					// Makes the next shake step take its base position from this new target.
					this.m_shakeFlag = true;
				}
			}
		}

		private void _AvoidBroderBeyond()
		{
			if (this.m_targetPosition.x > this.m_borderPos["right"])
			{
				this.m_targetPosition.x = this.m_borderPos["right"];
			}
			else if (this.m_targetPosition.x < this.m_borderPos["left"])
			{
				this.m_targetPosition.x = this.m_borderPos["left"];
			}
			if (this.m_targetPosition.z > this.m_borderPos["up"])
			{
				this.m_targetPosition.z = this.m_borderPos["up"];
			}
			else if (this.m_targetPosition.z < this.m_borderPos["down"])
			{
				this.m_targetPosition.z = this.m_borderPos["down"];
			}
		}

		private void _CreateMapCamera()
		{
			// The Unity bool check returns early while a camera object is alive, so Init does not
			// build a second one.
			if (this.m_camera)
			{
				return;
			}
			this.m_camera = new GameObject("MainCamera");
			// Tagged MainCamera so that Camera.main finds it.
			this.m_camera.tag = "MainCamera";
			Camera camera = this.m_camera.AddComponent<Camera>();
			camera.clearFlags = CameraClearFlags.Skybox;
			camera.backgroundColor = Color.clear;
			camera.cullingMask = LayerMask.GetMask(new string[]
			{
				"Entity",
				"Map3D",
				"Map2D",
				"Effect",
				"Ground",
				"TopEntity"
			});
			camera.depth = 2f;
			camera.orthographic = false;
			camera.fieldOfView = CMapSetting.CameraFieldOfView;
			this.m_comCamera = camera;
			camera.transform.localRotation = Quaternion.Euler(new Vector3((float)CMapSetting.CameraAngle, 0f, 0f));
			// 3D sounds are heard from this camera's position.
			this.m_camera.AddComponent<AudioListener>();
		}

		/// <summary>
		/// A shake only advances while the camera is within 10 units of its target; otherwise any
		/// remaining steps are dropped. Following stops in map-change state or once the camera is
		/// within 0.001 units.
		/// </summary>
		public void Update(float fixedDeltaTime)
		{
			float num = Vector3.Distance(this.m_camera.transform.position, this.m_targetPosition);
			if (num < 10f && this.m_shakedTime < this.m_shakeFrameCount)
			{
				this._ShakeUpdate(fixedDeltaTime);
			}
			else
			{
				this.m_shakedTime = this.m_shakeFrameCount;
				if (!this.m_changeMap && num > 0.001f)
				{
					this.CameraStateChange(this.m_cameraState, fixedDeltaTime);
				}
			}
		}

		private void _ListenStateChange(IParam type)
		{
			// The int payload maps to CameraType: 0 is god view and 1 is third person.
			OneParam<int> oneParam = type as OneParam<int>;
			if (oneParam == null)
			{
				return;
			}
			this.m_cameraState = (CGameCameraCtl.CameraType)oneParam.value;
			// Third person overwrote the rotation, so god view restores the fixed pitch.
			if (this.m_cameraState == CGameCameraCtl.CameraType.GodCamera)
			{
				this.m_camera.transform.localRotation = Quaternion.Euler(new Vector3((float)CMapSetting.CameraAngle, 0f, 0f));
			}
		}

		private void CameraStateChange(CGameCameraCtl.CameraType type, float fixedDeltaTime)
		{
			switch (type)
			{
			case CGameCameraCtl.CameraType.GodCamera:
				// Moves dt × m_speed of the remaining way each step; e.g. dt 0.02 and speed 5
				// close 10% of the gap per call.
				this.m_transPos = Vector3.Lerp(this.m_transPos, this.m_targetPosition, fixedDeltaTime * this.m_speed);
				this.m_camera.transform.position = this.m_transPos;
				Vector3Param vector3Param = CClassCacheManager.New<Vector3Param>(null);
				vector3Param.value = this.m_camera.transform.position;
				Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, vector3Param);
				CClassCacheManager.Delete(vector3Param);
				break;
			case CGameCameraCtl.CameraType.ThirdPersonCamera:
				// Third person does not broadcast the camera position.
				this.ThirdPersonCamera();
				break;
			}
		}

		/// <summary>
		/// Places the camera behind the role along its yaw, distance back on the ground plane and
		/// height up, with pitch rotation_x. For example, yaw 90 with distance 3 moves it 3 units
		/// toward −x; degrees become radians through π/180.
		/// </summary>
		private void ThirdPersonCamera()
		{
			if (CRole.GetInstance().GetShowObj().GetRealObj() != null)
			{
				this.m_rotation = Vector3.zero;
				this.m_rotation.y = CRole.GetInstance().GetShowObj().GetRealObj().transform.localEulerAngles.y;
				this.m_rotation.x = this.rotation_x;
				this.rotation_y = this.m_rotation.y;
				this.m_camera.transform.localEulerAngles = this.m_rotation;
				this.m_transPos = CRole.GetInstance().GetShowObj().GetRealObj().transform.position;
				this.m_transPos.x -= this.distance * Mathf.Sin(this.rotation_y * 3.1415927f / 180f);
				this.m_transPos.z -= this.distance * Mathf.Cos(this.rotation_y * 3.1415927f / 180f);
				this.m_transPos.y += this.height;
				this.m_camera.transform.position = this.m_transPos;
			}
		}

		/// <summary>
		/// Adds the effect component on first use and afterwards only toggles it.
		/// </summary>
		public void ToggleWaveEffect(bool value)
		{
			WaterWaveEffect waterWaveEffect = this.m_camera.GetComponent<WaterWaveEffect>();
			if (waterWaveEffect == null)
			{
				waterWaveEffect = this.m_camera.AddComponent<WaterWaveEffect>();
			}
			waterWaveEffect.enabled = value;
		}

		/// <summary>
		/// Counts calls and acts every m_shakeSpaceFrame of them; e.g. a spacing of 3 with 4 steps
		/// finishes after 12 calls.
		/// </summary>
		private void _ShakeUpdate(float dt)
		{
			this.m_shakerFpsFrame++;
			if ((float)this.m_shakerFpsFrame >= this.m_shakeSpaceFrame)
			{
				// The first step after a map-change snap takes the snapped target as its base
				// position.
				if (this.m_shakeFlag)
				{
					this.m_shakeFlag = false;
					this.m_beforeShakePos = this.m_targetPosition;
				}
				this.m_shakedTime++;
				this.m_shakerFpsFrame = 0;
				if (this.m_shakedTime >= this.m_shakeFrameCount)
				{
					// On the last step, position and base field of view are restored.
					this.m_camera.transform.position = this.m_beforeShakePos;
					this.m_camera.GetComponent<Camera>().fieldOfView = CMapSetting.CameraFieldOfView;
					this.m_beforeShakePos.Set(0f, 0f, 0f);
				}
				else
				{
					// Narrows fieldOfView by a random amount up to strength/100 degrees; e.g.
					// strength 50 gives 0 to 0.5.
					this.m_camera.GetComponent<Camera>().fieldOfView = CMapSetting.CameraFieldOfView - UnityEngine.Random.Range(0f, (float)this.m_shakeSize / 100f);
				}
				Vector3Param vector3Param = CClassCacheManager.New<Vector3Param>(null);
				vector3Param.value = this.m_camera.transform.position;
				Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, vector3Param);
				CClassCacheManager.Delete(vector3Param);
			}
		}

		/// <summary>
		/// True from a map change until the next role position snaps the camera; Update does not
		/// follow meanwhile.
		/// </summary>
		private bool m_changeMap;

		private bool m_shakeFlag;

		private int m_shakeSize;

		/// <summary>
		/// Shake steps done; it equals m_shakeFrameCount when no shake is running.
		/// </summary>
		private int m_shakedTime;

		private int m_shakeFrameCount;

		private int m_shakerFpsFrame;

		private float m_shakeFpsTime;

		/// <summary>
		/// Update calls between shake steps.
		/// </summary>
		private float m_shakeSpaceFrame;

		/// <summary>
		/// Smoothing rate for god view.
		/// </summary>
		private float m_speed;

		private float[] m_offset;

		private Dictionary<string, float> m_borderPos;

		private GameObject m_camera;

		private Camera m_comCamera;

		private Vector3 m_beforeShakePos;

		private Vector3 m_targetPosition;

		/// <summary>
		/// Smoothed god-view position, which is what gets applied to the camera.
		/// </summary>
		private Vector3 m_transPos;

		private Vector3 m_rotation;

		private float rotation_x;

		private float rotation_y;

		/// <summary>
		/// Defaults that Init replaces with config values.
		/// </summary>
		private float distance = 3f;

		private float height = 2.5f;

		private CGameCameraCtl.CameraType m_cameraState;

		private static CGameCameraCtl m_instance;

		public enum CameraType
		{
			GodCamera,
			ThirdPersonCamera
		}
	}
}

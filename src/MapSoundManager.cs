/*
 * Plays a map's positional ambient sounds and shifts them when the camera moves. GetInstance takes
 * one pooled instance from CClassCacheManager. Initialize stores the map id, builds one AudioPoint
 * per configured sound and subscribes to camera moves. _ChangePos offsets every sound object from
 * its stored configured position, and UnInitialize stops the sounds, empties the list and drops
 * this object's listeners.
 */
using Data.Beans;
using System.Collections.Generic;
using System.Globalization;
using Tower;
using UnityEngine;
/// <summary>
/// Pairs an audio manager id with the configured position and the audio source's GameObject, so
/// each sound can be stopped and moved.
/// </summary>
public class AudioPoint
{
    public int soundId;
    public Vector3 soundPos;
    public GameObject soundObj;
}
public class MapSoundManager : IClassCache
{
    private int m_mapId;
    private static MapSoundManager m_instance;
    private List<AudioPoint> m_audioDataList = new List<AudioPoint>();

    public static MapSoundManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = CClassCacheManager.New<MapSoundManager>();
        }
        return m_instance;
    }

    public void Initialize(int id)
    {
        m_mapId = id;
        // PlayMusic returns without creating sounds when music is switched off; the camera
        // listener below is added either way.
        PlayMusic();
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _ChangePos, this);
    }

    public void UnInitialize()
    {
        for (int i = 0;i< m_audioDataList.Count;i++)
        {
            CAudioManager.GetInstance().Stop(m_audioDataList[i].soundId);
        }
        m_audioDataList.Clear();
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    private void _ChangePos(IParam param)
    {
        // Nothing to move when there are no sounds or the role's display object is not loaded.
        if (m_audioDataList.Count <= 0 || CRole.GetInstance().GetShowObj().GetRealObj() == null)
        {
            return;
        }
        Vector3 roleOldPos =  CRole.GetInstance().GetPosition();
        Vector3Param priMessage = param as Vector3Param;
        // Offset of the event position from the role, with x and z taken from the role's logical
        // position and y from its display object's transform. A role at (10, 0, 5), event value
        // (12, 1, 5) and transform y 0 give (2, 1, 0).
        Vector3 roleChangePos = new Vector3(priMessage.value.x - roleOldPos.x, 
            priMessage.value.y - CRole.GetInstance().GetShowObj().GetRealObj().transform.position.y, priMessage.value.z - roleOldPos.z);
        for (int i = 0; i< m_audioDataList.Count; i++)
        {
            Vector3 posTemp = m_audioDataList[i].soundPos;
            // Built from the stored soundPos each time, so offsets do not accumulate: a sound at
            // (3, 0, 3) with offset (2, 1, 0) is placed at (5, 1, 3).
            m_audioDataList[i].soundObj.transform.position = new Vector3(posTemp.x + roleChangePos.x, posTemp.y + roleChangePos.y, posTemp.z + roleChangePos.z);
        }
    }

    private void PlayMusic()
    {
        if (CGameSetting.GetInstance().SndMusicOn.GetValue<bool>() == false)
        {
            return;
        }
        t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(m_mapId);
        if (mapBean != null) {
            int id = mapBean.t_mapSound_id;
            t_map_soundBean soundBean = ConfigBean.getBean<t_map_soundBean, int>(id);
            if (soundBean != null) {
                // The three lists are matched by index, so point i uses sound[i] and range[i];
                // range and sound need at least as many entries as coordinates.
                string[] point = soundBean.t_coordinates.Split(';');
                string[] range = soundBean.t_scope.Split(';');
                string[] sound = soundBean.t_sound.Split(';');

                for (int i = 0; i < point.Length; i++) {
                    string[] temp = point[i].Split('+');
                    // Each coordinate is written x+y+z and parsed with invariant culture, so a dot
                    // is the decimal separator whatever the device locale.
                    Vector3 pos = new Vector3(float.Parse(temp[0], CultureInfo.InvariantCulture), float.Parse(temp[1], CultureInfo.InvariantCulture), float.Parse(temp[2], CultureInfo.InvariantCulture));
                    AudioData soundData = CAudioManager.GetInstance().PlayEnvironmentMusic(sound[i], int.Parse(range[i]), pos);
                    AudioPoint audioPointData = new AudioPoint();
                    audioPointData.soundId = soundData.id;
                    audioPointData.soundObj = soundData.m_source.gameObject;
                    audioPointData.soundPos = pos;
                    m_audioDataList.Add(audioPointData);
                }
            }
        }
    }
}

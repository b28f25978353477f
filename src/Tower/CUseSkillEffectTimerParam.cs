/*
 * A plain IParam carrier bundling an effect id and type, a speed, a direction, a position, a
 * selected id, effect and sound id lists, a sound id and fromTime.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CUseSkillEffectTimerParam : IParam
    {
        public int m_specialEffect;
        public EViewEffectEType m_type;
        public int m_speed;
        public Vector3 m_dir;
        public Vector3 m_pos;
        public int m_selectId;
        public List<ulong> m_effectIds;
        public List<int> m_sndList;
        public int m_sndId;
        public float fromTime;		//from the beginning of the lens time
    }
}

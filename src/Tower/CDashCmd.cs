/*
 * Parses an underscore-separated dash description and, when the entity has no activity or is idle,
 * starts a single dash activity toward the parsed target. ParseFrom fills the fields and should
 * succeed before RunCmd runs. RunCmd hands the skill id, target position and speed to the new
 * activity through the shared StaticParam.dashParam object.
 */
using System.Globalization;
using UnityEngine;

namespace Tower
{
    public class CDashCmd : CActivityCmd
    {
        //技能编号
        //目标位置
        //技能时间
        //移动速度

        private string skillId;
        private Vector3 targetPos;
        private Vector3 startPos;

        private int speed;
        private int leftTime;

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

        }

        public override void RunCmd(CEntity entity)
        {
            StaticParam.dashParam.entity = entity;
            StaticParam.dashParam.targetPos = targetPos;
            StaticParam.dashParam.skillId = skillId;
            StaticParam.dashParam.speed = speed;
            CDashActivity subActivity = CClassCacheManager.New<CDashActivity>(StaticParam.dashParam);
            entity.GetActivityMgr().ExcuteSingleActivity(subActivity);
        }

        public override bool CanRunCmd(CActivity activity)
        {
            // A dash may replace an idle activity, but it waits behind any other kind of activity.
            return activity == null || activity is CIdleActivity;
        }

        public bool ParseFrom(string content)
        {
            // The expected format is skillId_x,y,z_x,y,z_time. For example, "s1_0,0,0_5,0,2_300"
            // gives skill s1, start (0,0,0), target (5,0,2) and leftTime 300; any segments after
            // the fourth are ignored.
            string[] strSplit = content.Split('_');
            if (strSplit.Length < 4)
            {
                return false;
            }

            skillId = strSplit[0];

            // Each position needs exactly three comma-separated parts. On a false return, the
            // fields parsed before the failure keep their new values.
            string[] splitpos = strSplit[1].Split(',');
            if (splitpos.Length!=3)
            {
                return false;
            }
            // The invariant culture makes the dot the decimal separator on every platform; text
            // that is not a number throws rather than returning false.
            startPos.x = float.Parse(splitpos[0], CultureInfo.InvariantCulture);
            startPos.y = float.Parse(splitpos[1], CultureInfo.InvariantCulture);
            startPos.z = float.Parse(splitpos[2], CultureInfo.InvariantCulture);
            splitpos = strSplit[2].Split(',');
            if (splitpos.Length!=3)
            {
                return false;
            }
            targetPos.x = float.Parse(splitpos[0], CultureInfo.InvariantCulture);
            targetPos.y = float.Parse(splitpos[1], CultureInfo.InvariantCulture);
            targetPos.z = float.Parse(splitpos[2], CultureInfo.InvariantCulture);

            // Unlike the coordinates, this integer is parsed with the current culture.
            leftTime = int.Parse(strSplit[3]);

            // ParseFrom always resets speed to zero, so RunCmd hands zero to the dash activity.
            speed = 0;
            return true;
        }
    }
}

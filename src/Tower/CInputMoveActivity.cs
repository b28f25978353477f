/*
 * Moves an entity from directional input. An event listener stores the latest normalized
 * direction. On each update the activity may plan a short tile-by-tile path ahead of the entity,
 * hand it to the mover's waypoints, and ask the map service to start moving. A new plan is built
 * when the input direction differs from the facing direction, or when the entity comes within one
 * frame's travel of the position the service last returned. The activity ends when there is no
 * input and no waypoints are left, or when the mark manager reports a Move mark. On ending it asks
 * the service to stop and turns the move sound off.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower {
    /// <summary>
    /// 输入移动行为
    /// </summary>
    public class CInputMoveActivity : CMoveActivity {
        /// <summary>
        /// Normalized input direction. Zero means no input, and no plan is built.
        /// </summary>
        private Vector3 m_direction;
        private Vector3 m_curPos;
        /// <summary>
        /// Position returned by the last ReqStartMove. DoActivity replans once the entity gets
        /// within one frame's travel of it.
        /// </summary>
        private Vector3 m_approachPos;
        private float m_mapTileSize;
        /// <summary>
        /// Planning horizon of twenty tiles. The loop below stops once the accumulated distance
        /// reaches it.
        /// </summary>
        private float m_mapTileSLen;
        /// <summary>
        /// Text form of the last plan that was sent. An identical new plan is dropped without being
        /// joined or sent.
        /// </summary>
        string m_oldstr = string.Empty;

        public CInputMoveActivity()
            : base()
        { }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
            // The listener is removed again in both FakeDtr and ActivityOver through
            // RemoveEventListenerOfObj(this).
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMove_Event, _OnDirectionChange, this);
            m_direction = Vector3.zero;
            m_mapTileSize = CMapSetting.MapTileSize.x;
            m_mapTileSLen = m_mapTileSize * 20;
            m_curPos.Set(0, 0, 0);
            // Seeding this with the current position makes the distance zero. If the facing
            // already matches the input, the first DoActivity replans at once.
            m_approachPos = m_entity.GetPosition();
            m_oldstr = string.Empty;
        }

        public override void FakeDtr() {
            base.FakeDtr();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

        /// <summary>
        /// 通过当前的坐标和方向计算出移动的步数，然后将步数发送到服务器
        /// </summary>
        private void _AddAndSendWayPos() {
            if (m_direction == Vector3.zero) {
                return;
            }
            m_curPos = m_entity.GetPosition();
            int type = 0;
            // The plan starts at the current position. It gets a point at each spot where sliding
            // begins or ends, and finally the last reachable position.
            List<Vector3> planList = new List<Vector3>();
            planList.Add(m_curPos);
            Vector3 lastPos = m_curPos;
            Vector3 movedPos = m_curPos;
            Vector3 d = m_direction;
            Vector3 step = d * m_mapTileSize;
            Vector2 mapRect = CMap.GetInstance().GetMapRect();

            // Each pass tries one tile along the current step. A failed slide attempt winds l
            // back, so it does not use up distance.
            for (float l = m_mapTileSize; l < m_mapTileSLen; l += m_mapTileSize) {
                movedPos = lastPos;
                movedPos += step;
                // Stepping outside the map rectangle ends planning at the last good position.
                if (movedPos.x >= 0
                    && movedPos.z >= 0
                    && movedPos.x <= mapRect.x
                    && movedPos.z <= mapRect.y) {
                    if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(movedPos), 1)) {
                        // Once a tile is walkable again, the slide end is recorded and the original
                        // direction is restored.
                        if (type != 0) {
                            type = 0;
                            d = m_direction;
                            step = d * m_mapTileSize;
                            planList.Add(movedPos);
                        }
                        lastPos = movedPos;
                    }
                    else {
                        // A blocked axis-aligned direction stops the plan. A blocked diagonal
                        // first retries with only its z part (type 1), then with only its x part
                        // (type 2), then stops. For example, (0.707,0,0.707) blocked becomes
                        // (0,0,1), and if that is blocked too it becomes (1,0,0).
                        if (m_direction.x == 0 || m_direction.z == 0) {
                            break;
                        }
                        else if (type == 0) {
                            type = 1;
                            d = m_direction;
                            d.x = 0;
                            d.Normalize();
                            l -= m_mapTileSize;
                            // The corner is added unless it is already the last point, as when the
                            // very first step is blocked and lastPos is still the start.
                            if (lastPos != planList[planList.Count - 1]) {
                                planList.Add(lastPos);
                            }
                            step = d * m_mapTileSize;
                        }
                        else if (type == 1) {
                            // This is only reached right after the z-only retry failed, so lastPos
                            // is still the corner recorded for type 1 and nothing new is added.
                            type = 2;
                            d = m_direction;
                            d.z = 0;
                            d.Normalize();
                            l -= m_mapTileSize;
                            step = d * m_mapTileSize;
                        }
                        else {
                            break;
                        }
                    }
                }
                else {
                    break;
                }
            }

            // If not even one tile was reachable, nothing is sent and the existing waypoints stay.
            if (lastPos == m_curPos) {
                return;
            }

            CMover mover = m_entity as CMover;

            planList.Add(lastPos);

            // Only x and z are written, so plans that differ only in height compare equal.
            string str = string.Empty;
            for (int i = 0; i < planList.Count; i++) {
                str += string.Format("{0}_{1} ", planList[i].x, planList[i].z);
            }

            if (m_oldstr == str) {
                return;
            }
            m_oldstr = str;

            // The mover's waypoint list is filled before ReqStartMove, which takes the entity.
            mover.GetWayPoints().Join(planList, m_curPos);

            // ContinueActivity is only called when this kind of activity is first in the manager.
            CActivity act = m_entity.GetActivityMgr().GetFirstActivity();
            if (act != null && act is CInputMoveActivity) {
                act.ContinueActivity();
            }

            Vector3 _move = CMapService.GetInstance().ReqStartMove(ref m_entity);
            m_approachPos = _move;
        }

        private void _OnDirectionChange(IParam param) {
            StaticParam.CDirectionChangeParam p = param as StaticParam.CDirectionChangeParam;
            if (p != null) {
                Vector3 d = p.m_direction;
                // Normalizing makes the inequality test below compare directions rather than
                // magnitudes. A zero input stays zero.
                d.Normalize();
                if (d != m_direction) {
                    m_direction = d;
                }
            }
            else {
                Debuger.Err("_OnDirectionChange 参数为空");
            }
        }

        public override bool DoActivity(float dt) {
            CMover entity = m_entity as CMover;
            // A turn always triggers an immediate replan in the new direction.
            if (m_direction != m_entity.GetDirection()) {
                m_entity.SetDirection(m_direction, 0.1f);
                _AddAndSendWayPos();
            }
            else {
                float dist = Vector3.Distance(m_approachPos, m_entity.GetPosition());
                // Speed is divided by 100 here. For example, speed 500 and dt 0.02 give 0.1, so
                // the activity replans when within 0.1 of the approach position.
                if (dist <= entity.GetSpeed() / 100.0f * dt) {
                    _AddAndSendWayPos();
                }
            }

            // preprocess
            base.DoActivity(dt);

            // activity process
            SetActivityStatus(EActivityStatus.Doing);
            // Status is reset to Doing every frame, so only these two checks can end the activity.
            if (m_direction == Vector3.zero
                && entity.GetWayPoints().Length() == 0) {
                SetActivityStatus(EActivityStatus.Over);
            }
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move)) {
                SetActivityStatus(EActivityStatus.Over);
            }
            // postprocess
            return true;
        }

        public override bool InitActivity() {
            base.InitActivity();
            CRole.GetInstance().PlayMoveSound(true);
            return false;
        }

        public override bool ActivityOver() {
            // Removing the listener here stops direction events from reaching an activity that has
            // ended, even before FakeDtr runs.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            base.ActivityOver();

            CRole.GetInstance().PlayMoveSound(false);
            return true;
        }
    }
}

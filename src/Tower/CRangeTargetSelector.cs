/*
 * Selects entities inside a rectangle, circle or sector on the ground. SelectTarget reads the
 * shape from parame[0]. Each shape method resolves a centre from parame[1] (attacker, target or
 * fixPos) and sizes from the later entries, fills a shared StaticParam object, and lets
 * CEntityManager visit entities with _OnSelect, which adds hits to the inherited m_resultList. The
 * rectangle corners live in m_rect rather than in the parameter object, so they must be written
 * before the visit. The returned list is the same m_resultList object each time and is cleared by
 * the next call.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Tower
{
    class CRangeTargetSelector : CTargetSelector
    {
        /// <summary>
        /// Rectangle corners in the x/z plane, in the order a (-x, +z), b (+x, +z), c (+x, -z), d
        /// (-x, -z) as _SelectRect writes them; _PosInRect relies on this winding.
        /// </summary>
        class RectData
        {
            public Vector3 a;
            public Vector3 b;
            public Vector3 c;
            public Vector3 d;
        }
        RectData m_rect = new RectData();

        public CRangeTargetSelector()
        {
            m_rect.a = m_rect.b = m_rect.c = m_rect.d = Vector3.zero;
        }

        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            // Cleared first so results from the previous call do not carry over; the incoming list
            // is not read by this selector.
            m_resultList.Clear();

            if (parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", parame);
                return m_resultList;
            }

            // When called from CTargetSelectorManager the selector id is already removed, so
            // parame[0] is the shape: 1 rectangle, 2 circle, 3 sector. Any other value logs and
            // returns the empty list.
            int type = int.Parse(parame[0]);

            switch (type)
            {
                case 1:
                    {
                        return _SelectRect(attacker, parame, target, fixPos);
                    }

                case 2:
                    {
                        return _SelectCircle(attacker, parame, target, fixPos);
                    }

                case 3:
                    {
                        return _SelectSector(attacker, parame, target, fixPos, fixDirection);
                    }

                default:
                    {
                        Debuger.Err("SelectTarget范围类型解析错误", type);
                        break;
                    }
            }

            return m_resultList;
        }

        private List<CEntity> _SelectSector(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            Vector3 central = Vector3.zero;
            Vector3 direction = Vector3.zero;
            // parame[1] picks the centre and facing: 1 uses the attacker's position and direction,
            // 2 centres on the target and faces from the attacker towards it, 3 uses the fixed
            // position and direction passed in.
            int central_type = int.Parse(parame[1]);

            switch (central_type)
            {
                case 1:
                    {
                        if (attacker == null)
                        {
                            Debuger.Err("SelectTarget attacker参数异常", attacker);
                            return m_resultList;
                        }

                        central = attacker.GetPosition();
                        direction = attacker.GetDirection();
                        break;
                    }
                case 2:
                    {
                        if (target == null || attacker == null)
                        {
                            Debuger.Err("SelectTarget 中 target, attacker 参数异常", target, attacker);
                            return m_resultList;
                        }

                        central = target.GetPosition();
                        direction = Vector3.Normalize(central - attacker.GetPosition());

                        break;
                    }
                case 3:
                    {
                        central = fixPos;
                        direction = fixDirection;
                        break;
                    }
                default:
                    {
                        Debuger.Err("SelectTarget parame第一个参数异常: ", parame[2]);
                        return m_resultList;
                    }
            }

            if (parame[2] == null || parame[3] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2], parame[3]);
                return m_resultList;
            }

            // parame1 carries the shape type so _OnSelect takes the sector branch. Radius is
            // parame[2] / 100 and parame[3] is the full opening angle in degrees, e.g. "300" and
            // "90" give a 3-unit radius and 45 degrees either side of direction.
            StaticParam._SelectSectorParam.parame1 = int.Parse(parame[0]);
            StaticParam._SelectSectorParam.curPos.Set(central.x, central.y, central.z);
            StaticParam._SelectSectorParam.parame3 = int.Parse(parame[2]) / 100f;
            StaticParam._SelectSectorParam.parame4 = int.Parse(parame[3]) * 1f;
            StaticParam._SelectSectorParam.direction.Set(direction.x, direction.y, direction.z);

            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectSectorParam);
            return m_resultList;
        }

        /// <summary>
        /// Tests pos against the four edges of m_rect using x and z only; each expression is the 2D
        /// cross-product sign of pos relative to one edge, and with the a-b-c-d winding all four
        /// are zero or negative for points inside or on the border. For edge a-b the first
        /// expression reduces to 2 * halfWidth * (pos.z - a.z), which is at most 0 exactly when pos
        /// is not beyond that edge.
        /// </summary>
        private bool _PosInRect(Vector3 pos)
        {
            float x = (m_rect.a.z - m_rect.b.z) * pos.x + (m_rect.b.x - m_rect.a.x) * pos.z + m_rect.a.x * m_rect.b.z - m_rect.b.x * m_rect.a.z;
            float y = (m_rect.b.z - m_rect.c.z) * pos.x + (m_rect.c.x - m_rect.b.x) * pos.z + m_rect.b.x * m_rect.c.z - m_rect.c.x * m_rect.b.z;
            float z = (m_rect.c.z - m_rect.d.z) * pos.x + (m_rect.d.x - m_rect.c.x) * pos.z + m_rect.c.x * m_rect.d.z - m_rect.d.x * m_rect.c.z;
            float w = (m_rect.d.z - m_rect.a.z) * pos.x + (m_rect.a.x - m_rect.d.x) * pos.z + m_rect.d.x * m_rect.a.z - m_rect.a.x * m_rect.d.z;

            if (x <= 0 && y <= 0 && z <= 0 && w <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Visitor callback run per entity. It reads the shape type through a cast to
        /// SelectRectParam and, for circles and sectors, casts again to the matching parameter
        /// type; a failed cast adds nothing. It returns false on every path, and its only output is
        /// adding entities to m_resultList.
        /// </summary>
        private bool _OnSelect(CEntity entity, IParam datas)
        {
            Vector3 pos = entity.GetPosition();

            StaticParam.SelectRectParam rect = datas as StaticParam.SelectRectParam;

            if (rect == null)
            {
                return false;
            }

            switch (rect.parame1)
            {
                case 1:
                    {
                        if (_PosInRect(pos))
                        {
                            m_resultList.Add(entity);
                        }

                        break;
                    }

                case 2:
                    {
                        StaticParam.SelectCircleParam circle = datas as StaticParam.SelectCircleParam;
                        if (circle == null)
                        {
                            return false;
                        }

                        // Circle hits use full 3D distance, so height differences count, and the
                        // test is strict: an entity exactly on the radius is left out.
                        Vector3 circlePos = circle.curPos;
                        float radius = circle.parame3;
                        float dis = (pos - circlePos).magnitude;

                        if (dis < radius)
                        {
                            m_resultList.Add(entity);
                        }

                        break;
                    }

                case 3:
                    {
                        StaticParam.SelectSectorParam sector = datas as StaticParam.SelectSectorParam;
                        if (sector == null)
                        {
                            return false;
                        }

                        Vector3 sectorPos = sector.curPos;
                        float radius = sector.parame3;
                        float angle = sector.parame4;
                        Vector3 dir = sector.direction;
                        // Sectors compare squared distance with radius squared to skip a square
                        // root, inclusive at the edge, then keep entities whose offset lies within
                        // half the opening angle of direction; Vector3.Angle ranges from 0 to 180
                        // degrees.
                        float dis = (pos - sectorPos).sqrMagnitude;

                        if (dis <= radius*radius)
                        {
                            if (Vector3.Angle(dir, (pos - sectorPos)) <= angle/2)
                            {
                                m_resultList.Add(entity);   
                            }
                        }

                        break;
                    }
            }

            return false;
        }

        private List<CEntity> _SelectCircle(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos)
        {
            Vector3 central = Vector3.zero;
            // Same centre choices as the sector, but a circle needs no facing, so case 2 only
            // requires the target.
            int central_type = int.Parse(parame[1]);

            switch (central_type)
            {
                case 1:
                    {
                        if (attacker == null)
                        {
                            Debuger.Err("SelectTarget attacker参数异常", attacker);
                            return m_resultList;
                        }

                        central = attacker.GetPosition();
                        break;
                    }
                case 2:
                    {
                        if (target == null)
                        {
                            Debuger.Err("SelectTarget target参数异常", target);
                            return m_resultList;
                        }

                        central = target.GetPosition();
                        break;
                    }
                case 3:
                    {
                        central = fixPos;
                        break;
                    }
                default:
                    {
                        Debuger.Err("SelectTarget 参数异常", parame[2]);
                        return m_resultList;
                    }
            }

            if (parame[2] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2]);
                return m_resultList;
            }

            // Radius is parame[2] / 100, e.g. "250" gives 2.5 units; no facing is stored because
            // the circle test ignores it.
            StaticParam._SelectCircleParam.parame1 = int.Parse(parame[0]);
            StaticParam._SelectCircleParam.curPos.Set(central.x, central.y, central.z);
            StaticParam._SelectCircleParam.parame3 = int.Parse(parame[2]) / 100f;

            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectCircleParam);

            return m_resultList;
        }

        private List<CEntity> _SelectRect(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos)
        {
            Vector3 central = Vector3.zero;
            int central_type = int.Parse(parame[1]);

            switch (central_type)
            {
                case 1:
                    {
                        if (attacker == null)
                        {
                            Debuger.Err("SelectTarget attacker参数异常", attacker);
                            return m_resultList;
                        }

                        central = attacker.GetPosition();
                        break;
                    }
                case 2:
                    {
                        if (target == null)
                        {
                            Debuger.Err("SelectTarget target参数异常", target);
                            return m_resultList;
                        }

                        central = target.GetPosition();
                        break;
                    }
                case 3:
                    {
                        central = fixPos;
                        break;
                    }
                default:
                    {
                        Debuger.Err("SelectTarget parame第一个参数异常", parame[1]);
                        return m_resultList;
                    }
            }

            if (parame[2] == null || parame[3] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2], parame[3]);
                return m_resultList;
            }

            // Sizes are parsed as invariant-culture floats, unlike the integer parsing elsewhere,
            // so a decimal point is read the same under any locale.
            float param2val = float.Parse(parame[2], CultureInfo.InvariantCulture);
            float param3val = float.Parse(parame[3], CultureInfo.InvariantCulture);

            // Dividing by 200 is dividing by 100 and halving, giving half-extents: parame[2] =
            // "400" and parame[3] = "200" make a rectangle 4 wide in x and 2 deep in z around the
            // centre, so a point at (centre.x + 1, centre.z + 0.5) passes all four edge tests.
            param2val = param2val / 200;
            param3val = param3val / 200;

            // The box is axis aligned and ignores any facing; y is zeroed since _PosInRect never
            // reads it.
            m_rect.a.y = m_rect.b.y = m_rect.c.y = m_rect.d.y = 0;
            m_rect.a.x = central.x - param2val;
            m_rect.a.z = central.z + param3val;

            m_rect.b.x = central.x + param2val;
            m_rect.b.z = central.z + param3val;

            m_rect.c.x = central.x + param2val;
            m_rect.c.z = central.z - param3val;

            m_rect.d.x = central.x - param2val;
            m_rect.d.z = central.z - param3val;

            // Only the shape type goes into the parameter object; the geometry is read from m_rect
            // during the visit.
            StaticParam._SelectRectParam.parame1 = int.Parse(parame[0]);

            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectRectParam);

            return m_resultList;
        }
    }
}

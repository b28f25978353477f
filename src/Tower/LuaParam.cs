/*
 * Holds shared parameter objects in static fields and defines two nested IParam types.
 * CRoleLuaInitOverParam gathers slot-to-model pairs through AddEquip and AddFashion, and GetEquip
 * and GetFashion then copy them into int arrays indexed by slot. Initialize must run before most
 * static fields are read, because only sCloseWndParam is created at declaration and the rest stay
 * null until then. Members marked NoToLua are left out of the Lua bindings, so Lua can add and
 * clear entries but cannot read them back.
 */
using System.Collections.Generic;
using LuaInterface;
using Tower;

namespace Tower
{
    public class LuaParam
    {
        public class CRoleLuaInitOverParam : IParam
        {
            /// <summary>
            /// Maps slot to model id and stays null until the first AddEquip, so every reader
            /// checks for null.
            /// </summary>
            [NoToLua]
            Dictionary<int, int> equipList;
            [NoToLua]
            Dictionary<int, int> fashionList;
            public CRoleLuaInitOverParam()
            { }

            /// <summary>
            /// A null array is replaced by a new 12-slot one, while a caller's array is filled in
            /// place and slots without an entry keep their old values. Keys are used as indices
            /// directly, so after AddEquip(3, 1005), passing null gives an array with equips[3] =
            /// 1005 and the rest 0.
            /// </summary>
            [NoToLua]
            public void GetEquip(ref int[] equips)
            {
                if (null == equips)
                {
                    equips = new int[12];
                }

                if (null == equipList)
                {
                    return;
                }
                var temp = equipList.GetEnumerator();
                while (temp.MoveNext())
                {
                    equips[temp.Current.Key] = temp.Current.Value;
                }
            }

            /// <summary>
            /// Works like GetEquip but with a 2-slot default, and keys outside 0..Length-1 are
            /// logged and skipped instead of written; with the default array, a key of 2 is
            /// skipped.
            /// </summary>
            [NoToLua]
            public void GetFashion(ref int[] fashions)
            {
                if (null == fashions)
                {
                    fashions = new int[2];
                }
                if (null == fashionList)
                {
                    return;
                }
                var temp = fashionList.GetEnumerator();
                while (temp.MoveNext())
                {
                    int index = temp.Current.Key;
                    if (index < 0 || index >= fashions.Length)
                    {
                        Debuger.Log("时装数据越界，请检查服务器发来的数据是否正确,key" + index);
                        continue;
                    }
                    fashions[temp.Current.Key] = temp.Current.Value;
                }
            }

            /// <summary>
            /// Inserts or overwrites, so the last model id given for a slot wins; the map is
            /// created on first use.
            /// </summary>
            public void AddEquip(int pos, int modeId)
            {
                if (null == equipList)
                {
                    equipList = new Dictionary<int, int>();
                }

                if (!equipList.ContainsKey(pos))
                {
                    equipList.Add(pos, modeId);
                }
                else
                {
                    equipList[pos] = modeId;
                }
            }

            public void AddFashion(int pos, int modeId)
            {
                if (null == fashionList)
                {
                    fashionList = new Dictionary<int, int>();
                }

                if (!fashionList.ContainsKey(pos))
                {
                    fashionList.Add(pos, modeId);
                }
                else
                {
                    fashionList[pos] = modeId;
                }
            }

            /// <summary>
            /// Empties both maps but keeps them allocated, so afterwards GetEquip and GetFashion
            /// leave the caller's array unchanged.
            /// </summary>
            public void Clear()
            {
                if (equipList != null)
                {
                    equipList.Clear();
                }

                if (null != fashionList)
                {
                    fashionList.Clear();
                }
            }
        }
        public class CPlayerChangeEquipParam : IParam
        {
            public int pos;
            public int modId;
        }



        public static CAIAttackMoveParam RoleUseSkillParam;
        public static CAIMisstionParam RoleMissionParam;
        public static CAITaskParam RoleTaskParam;
        public static CNewAIParam RoleChangeDefenderParam;
        public static CNewAIParam RoleHangUpParam;
        public static DungeonAIParam RoleDungeonParam;
        public static BoolParam RoleHangUpTipParam;
        public static CAICMMParam RoleCrossMapMoveParam;
        public static CAIMoveParam RoleMoveParam;
        public static CGangWarParam GangWarParam;
        public static BoolParam TogglePauseAllAIParam;
        public static CAIListParam AiListParam;
        public static CAIPlaySerialParam AIPlaySerialParam;
        public static CAIVisitNPCParam RoleVisitNpcParam;
        public static CAIGoToMapUseItemParam RoleGoToMapUseItemParam;
        public static CAITMParam TransforMapParam;
        public static StaticParam.CMountWingsUpDownEventParam MountWingsUpDownEventParam;
        /// <summary>
        /// This is a separate object from StaticParam._MountWingsUpDownRoleParam, so writes to one
        /// are not seen through the other.
        /// </summary>
        public static StaticParam.MountWingsUpDownRoleParam _MountWingsUpDownRoleParam;
        public static LuaParam.CPlayerChangeEquipParam PlayerChagneEquipParam;
        public static LuaParam.CRoleLuaInitOverParam RoleLuaInitOverParam;
        public static CPhases sPhases;
        /// <summary>
        /// The only field here created at declaration, so it can be used before Initialize; its
        /// m_id starts at -1.
        /// </summary>
        public static StaticParam.CloseWndParam sCloseWndParam = new StaticParam.CloseWndParam();

        /// <summary>
        /// Calling this again replaces each object it creates, and references cached earlier keep
        /// pointing at the old ones.
        /// </summary>
        public static void Initialize()
        {
            TransforMapParam = new CAITMParam();
            RoleUseSkillParam = new CAIAttackMoveParam();
            RoleMissionParam = new CAIMisstionParam();
            RoleTaskParam = new CAITaskParam();
            RoleChangeDefenderParam = new CNewAIParam();
            // Both names now refer to one object, so a value set through RoleHangUpParam is also
            // read through RoleChangeDefenderParam.
            RoleHangUpParam = RoleChangeDefenderParam;
            RoleHangUpTipParam = new BoolParam();
            RoleCrossMapMoveParam = new CAICMMParam();
            RoleMoveParam = new CAIMoveParam();
            GangWarParam = new CGangWarParam();
            TogglePauseAllAIParam = new BoolParam();
            AiListParam = new CAIListParam();
            AIPlaySerialParam = new CAIPlaySerialParam();
            RoleVisitNpcParam = new CAIVisitNPCParam();
            RoleGoToMapUseItemParam = new CAIGoToMapUseItemParam();
            // Must come after the object is created on the line above; the event id is set once
            // here and not reset elsewhere in this class.
            RoleVisitNpcParam.evtId = EEventID.InputVisitNPCEvent;
            MountWingsUpDownEventParam = new StaticParam.CMountWingsUpDownEventParam();
            _MountWingsUpDownRoleParam = new StaticParam.MountWingsUpDownRoleParam();

            PlayerChagneEquipParam = new LuaParam.CPlayerChangeEquipParam();
            RoleLuaInitOverParam = new LuaParam.CRoleLuaInitOverParam();

            RoleDungeonParam = new DungeonAIParam();

            sPhases = new CPhases();
        }
    }
}

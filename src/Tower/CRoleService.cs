// 角色相关的一些服务，不包括角色属性
namespace Tower
{
    public class CRoleService
    {
        static CRoleService instance;
        /// <summary>
        /// Vertical offset added to an entity's centre to get the target point of the floating HP
        /// number in _ResBuffChangeBlood.
        /// </summary>
        float m_dis = 2f;//伤血飘字距离

        public static CRoleService GetInstance()
        {
            if (instance == null)
            {
                instance = new CRoleService();
            }
            return instance;
        }

        private void _ResAddCultivation(Tower.IParam param)
        {
            // Expects param to be a CNetworkByte and deserializes m_content with length m_len; the
            // cultivation value goes to the BASE layer of the local role.
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResAddCultivation res = MessageTools.deserialize<Message.ResAddCultivation>(net_byte.m_content, net_byte.m_len);
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.CULTIVATION, CDefender.EPropertyFlag.BASE, res.value);
        }

        private void _ResLevelUpSkill(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResLevelUpSkill res = MessageTools.deserialize<Message.ResLevelUpSkill>(net_byte.m_content, net_byte.m_len);
            // The old skill is unregistered before the new one registers; SkillChange_Event is
            // raised only when oldSkill is non-empty, so a skill gained with no predecessor raises
            // no event.
            Tower.CRole.GetInstance().GetSkillMgr().UnregisterSkill(res.oldSkill);
            Tower.CRole.GetInstance().GetSkillMgr().RegisterSkill(res.newSkill);
            if (!string.IsNullOrEmpty(res.oldSkill))
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.SkillChange_Event,null);
            }
        }

        private void _ResAddSkillExp(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResAddSkillExp res = MessageTools.deserialize<Message.ResAddSkillExp>(net_byte.m_content, net_byte.m_len);
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.SKILLEXP, CDefender.EPropertyFlag.BASE, res.value);
        }
        private void _ResFightPower(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResFightPower res = MessageTools.deserialize<Message.ResFightPower>(net_byte.m_content, net_byte.m_len);
            // The current value is read before the change so the server total can become a
            // difference: with 1000 stored and 1200 received, 200 is applied, and the tips window
            // gets change 200 and old power 1000.
            float fightPower = Tower.CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.FIGHTPOWER);
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.FIGHTPOWER, CDefender.EPropertyFlag.BASE, res.fightPower - fightPower);
            // OpenFihtPowerParam is a shared static object; every field the window gets is
            // rewritten here before OpenWindow, with both numbers truncated to int.
            StaticParam.OpenFihtPowerParam.m_wndPath = "Common/FightPowerTipsWnd";
            StaticParam.OpenFihtPowerParam.m_wndName = "wnd_tishi_powertips";
            StaticParam.OpenFihtPowerParam.m_changeFightPower = (int)(res.fightPower - fightPower);
            StaticParam.OpenFihtPowerParam.m_fightPower = (int)(fightPower);
            LuaBrigde.GetInstance().OpenWindow(StaticParam.OpenFihtPowerParam.m_wndPath, StaticParam.OpenFihtPowerParam.m_wndName, StaticParam.OpenFihtPowerParam);
        }

        private void _ResLevelUp(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResLevelUp res = MessageTools.deserialize<Message.ResLevelUp>(net_byte.m_content, net_byte.m_len);
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, res.exp);
            UnityEngine.Debug.Log("角色升级");
        }

        private void _ResRein(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResRein res = MessageTools.deserialize<Message.ResRein>(net_byte.m_content, net_byte.m_len);
            // Transfer level, level and experience from the response are all written to the BASE
            // layer of the local role, in that order.
            Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.TRANSFERLEVEL, CDefender.EPropertyFlag.BASE, res.transferLevel);
			Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
			Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, res.exp);
        }

        private void _ResUseTitle(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResUseTitle res = MessageTools.deserialize<Message.ResUseTitle>(net_byte.m_content, net_byte.m_len);
            // Titles apply only to entities that are CPlayer; UpdateTitle goes through that
            // player's own dispatcher, not the global one, and any other entity just logs an
            // error.
            CEntity entity = CEntityManager.GetInstance().GetEntity(res.entityId);
            CPlayer player = entity as CPlayer;
            if (player != null)
            {
                player.SetCurrentTitiel(res.titleId);
                player.GetEventDispatcher().DispatchEvent(EEventID.UpdateTitle, null);
            }
            else
            {
                Debuger.Err("CRoleService 使用称号不为玩家");
            }
        }

        private void _ResAddTitle(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResAddTitle res = MessageTools.deserialize<Message.ResAddTitle>(net_byte.m_content, net_byte.m_len);

            // When ChangeTitisl returns true the handler stops here and no ObtainTitle event is
            // raised; otherwise the shared static sObtainTitleParam is overwritten with the title
            // id and isAdd flag and dispatched.
            if (CRole.GetInstance().ChangeTitisl(res.titleId, res.isAdd, res.pastTime))
            {
                return;
            }

            StaticParam.sObtainTitleParam.titleId = res.titleId;
            StaticParam.sObtainTitleParam.isAdd = res.isAdd;
            Global.g_eventDispatcher.DispatchEvent(EEventID.ObtainTitle, StaticParam.sObtainTitleParam);
        }

		private void _ResAddExp(Tower.IParam param)
		{
			// Ignores param and reads from the shared BinaryStreamReader instead, so its bytes
			// must already be loaded with SetBytes; the layout is an 8-byte total then a 4-byte
			// gain, and swapping these reads would misparse both.
			long exp = BinaryStreamReader.Singleton.ReadInt64();
			int addExp = BinaryStreamReader.Singleton.ReadInt32();
			Tower.CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, exp);
			// Tips appear only for a non-negative total; a gain of zero or less is shown as 0,
			// e.g. total 5000 with gain -20 shows 5000 and 0.
			if (exp >= 0)
			{
				if (addExp > 0)
				{
					CExpAndGoldTips.GetInstance().showTipsNum(CExpAndGoldTips.EFontNumType.Exp,exp,addExp);
				}
                else
                {
                    CExpAndGoldTips.GetInstance().showTipsNum(CExpAndGoldTips.EFontNumType.Exp, exp, 0);
                }
			}
		}

        private void _ResBroadRein(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResBroadRein res = MessageTools.deserialize<Message.ResBroadRein>(net_byte.m_content, net_byte.m_len);
            // Broadcasts can name any entity; only CPlayer instances take the transfer level, and
            // missing or non-player ids are logged.
            CEntity entity = CEntityManager.GetInstance().GetEntity(res.entityId);
            CPlayer player = entity as CPlayer;
            if (player != null)
            {
                player.ChangeProperty(CDefender.EPropertyType.TRANSFERLEVEL, CDefender.EPropertyFlag.BASE, res.transferLevel);
            }
            else
            {
                Debuger.Err("_ResBroadRein 中实体不存在: ", res.entityId);
            }
        }


        private void _ResBroadLevel(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResBroadLevel res = MessageTools.deserialize<Message.ResBroadLevel>(net_byte.m_content, net_byte.m_len);
            CEntity entity = CEntityManager.GetInstance().GetEntity(res.entityId);
            CPlayer player = entity as CPlayer;
            if (player != null)
            {
                // oldLevel is captured before the change while IsNewPlayer is checked after it, so
                // the relationship event fires when a player who started at or below
                // GetNewPlayerLevel is no longer counted as new.
                int oldLevel = player.GetLevel();
                player.ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
                if (oldLevel <= player.GetNewPlayerLevel() && !player.IsNewPlayer())
                {
                    // 改变羁绊状态
                    Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event, null);
                }
            }
            else
            {
                Debuger.Err("_ResBroadRein 中实体不存在: ", res.entityId);
            }
        }

        private void _ResExpToCultivation(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResExpToCultivation res = MessageTools.deserialize<Message.ResExpToCultivation>(net_byte.m_content, net_byte.m_len);
            // Stores the server's times count on the local role before ExpToCultivation is raised,
            // so listeners see the new count.
            CRole.GetInstance().SetExpToCultivationTimes(res.times);
            Global.g_eventDispatcher.DispatchEvent(EEventID.ExpToCultivation, null);
        }

        public void InitService()
        {
            // Registers fourteen listeners owned by this instance; ADD_EXP and BUFF_CHANGE_BLOOD
            // are the two handlers that read the BinaryStreamReader instead of deserializing
            // param.
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_EXP, _ResAddExp, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.REIN, _ResRein, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.LEVEL_UP, _ResLevelUp, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FIGHTPOWER, _ResFightPower, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_CULTIVATION, _ResAddCultivation, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_SKILLEXP, _ResAddSkillExp, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.LEVELUP_SKILL, _ResLevelUpSkill, this);
            Global.g_eventDispatcher.AddEventListener(Tower.EEventID.USE_TITLE, _ResUseTitle, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_TITLE, _ResAddTitle, this);

            Global.g_eventDispatcher.AddEventListener(EEventID.BROAD_REIN, _ResBroadRein, this);     // 玩家转生广播
            Global.g_eventDispatcher.AddEventListener(EEventID.BROAD_LEVEL, _ResBroadLevel, this);   // 玩家升级广播
            Global.g_eventDispatcher.AddEventListener(EEventID.EXP_TO_CULITIVATION, _ResExpToCultivation, this);   // 经验换修为
            //角色血量改变飘字
            Global.g_eventDispatcher.AddEventListener(EEventID.BUFF_CHANGE_BLOOD, _ResBuffChangeBlood, this);
            Global.g_eventDispatcher.AddEventListener(Tower.EEventID.UP_AMBIT, _ResAmbitInfo, this);             // 境界
        }
        void _ResBuffChangeBlood(Tower.IParam param)
        {
            // Reads a 4-byte entity id, then a 4-byte float HP change, from the shared
            // BinaryStreamReader, which must already hold this message.
            int objId = BinaryStreamReader.Singleton.ReadInt32();
            float value = BinaryStreamReader.Singleton.ReadFloat();
            CDefender temp = CEntityManager.GetInstance().GetEntity(objId) as CDefender;
            // Unknown ids and entities that are not CDefender end the handler before any HP change
            // or number is shown.
            if (temp == null)
            {
                return;
            }
            temp.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, value);
            // m_postion comes from the entity's HPPos point and m_target is its centre raised by
            // m_dis, e.g. a centre at y 1.0 gives a target at y 3.0.
            StaticParam.BattleNumberAniParam.m_postion = temp.GetShowObj().GetPosition("HPPos", false); //额外点

            UnityEngine.Vector3 temPos = temp.GetShowObj().GetPosition(null, false); //取到实体中点
            temPos.y += m_dis;//升高
            StaticParam.BattleNumberAniParam.m_target = temPos;

            // Every branch rewrites all four fields of the shared static BattleNumberAniParam, so
            // no value leaks from the previous call; the float is truncated, e.g. -35.7 gives
            // m_deltaHP 35 with show type 11.
            if (value < 0)
            {
                StaticParam.BattleNumberAniParam.numberType = 1;//减血
                StaticParam.BattleNumberAniParam.heartType = 0;  //无效果
                StaticParam.BattleNumberAniParam.m_deltaHP = (int)-value;
                StaticParam.BattleNumberAniParam.m_showType = 11;
            }
            else if (value == 0)
            {
                StaticParam.BattleNumberAniParam.numberType = 0;//无效果
                StaticParam.BattleNumberAniParam.heartType = 2;
                StaticParam.BattleNumberAniParam.m_deltaHP = 0;
                StaticParam.BattleNumberAniParam.m_showType = 14;
            }
            else
            {
                StaticParam.BattleNumberAniParam.numberType = 4;//加血
                StaticParam.BattleNumberAniParam.heartType = 0;  //无效果
                StaticParam.BattleNumberAniParam.m_deltaHP = (int)value;
                StaticParam.BattleNumberAniParam.m_showType = 15;

            }
            // HP is already changed above, so a missing NumberAniWnd only skips the floating
            // number.
            if (null != NumberAniWnd.GetInstance())
            {
                NumberAniWnd.GetInstance().ShowNum(StaticParam.BattleNumberAniParam);//显示飘血
            }
        }

        #region 境界
        public void ReqUpAmbit()
        {
            // The request carries no fields; the serialized empty message is sent under the
            // numeric id passed to SendToGame.
            Message.ReqUpAmbit myProto = new Message.ReqUpAmbit();
            byte[] net_buf = MessageTools.Serialize<Message.ReqUpAmbit>(myProto);
            NetworkManager.GetInstance().SendToGame(1102162, net_buf);
        }

        void _ResAmbitInfo(Tower.IParam param)
        {
            Tower.StaticParam.CNetworkByte net_byte = param as Tower.StaticParam.CNetworkByte;
            Message.ResAmbitInfo res = MessageTools.deserialize<Message.ResAmbitInfo>(net_byte.m_content, net_byte.m_len);
            // A cached TwoParam carries curId as value1 and entityId as value2; it goes back to
            // the cache by ref once dispatch returns, so listeners must copy rather than hold it.
            TwoParam<int, int> map = CClassCacheManager.New<TwoParam<int, int>>();
            map.value1 = res.curId;
            map.value2 = res.entityId;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PlayerRealmChange, map);
            CClassCacheManager.Delete<TwoParam<int, int>>(ref map);
        }
        #endregion

        public void UninitService()
        {
            // Drops every listener registered with this instance as owner, including all fourteen
            // from InitService.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}

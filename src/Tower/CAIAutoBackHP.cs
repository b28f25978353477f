/*
 * Automatic potion AI. About once a second it computes the role's remaining HP as a percentage.
 * When the auto-use setting is on and HP is below the configured threshold, it picks a potion the
 * role is eligible for and owns. Potion ids come from a '+'-separated global config string; the
 * big-potion setting scans that list from the end, otherwise from the start. When no eligible
 * potion can be used, it either asks Lua to buy one or shows a function recommendation, depending
 * on the VIP config and the auto-buy setting.
 */
using Data.Beans;
using Tower;
using UnityEngine;
namespace Tower
{
	// 自动使用加血药的AI
	public class CAIAutoBackHP : CAIBase
	{
		CRole m_role;
		CGameSetting m_setting;
		const float m_refreshTime = 1.0f;
		float m_passedTime;
		/// <summary>
		/// Candidate potion ids in config order. Stays null if the config entry is missing, which
		/// _AutoBlood checks before scanning.
		/// </summary>
		int[] m_bloods;
		public CAIAutoBackHP(){}
		public override void Initialize (CNewAIParam param)
		{
			base.Initialize (param);
			m_setting = CGameSetting.GetInstance ();
			m_role = m_entity as CRole;
			m_passedTime = 0f;

			// 读药水ID组
			t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10078);
			if (bean != null )
			{
				string[] items = bean.t_string_param.Split ('+');
				if (items != null) {
					int count = items.Length;
					m_bloods = new int[items.Length];
					for (int i = 0; i < count; ++i) {
						// int.Parse throws on any non-numeric piece, so the config string must
						// hold ids joined only by '+'.
						m_bloods [i] = int.Parse (items [i]);
					}
				} else {
					m_bloods = new int[0];
				}
			}
		}
		public override void Update (float dt)
		{
			base.Update (dt);
			// 定时刷新
			m_passedTime += dt;
			if (m_passedTime < m_refreshTime) 
			{
				return;
			}
			// Subtracting keeps the overflow instead of discarding it: 1.3 s elapsed leaves 0.3 s
			// toward the next check.
			m_passedTime -= m_refreshTime;
			if (m_role.IsDead())
			{
				return;
			}
			// 计算当前HP剩余
			float leftPercent = m_role.GetPropertyWithType (CDefender.EPropertyType.CURRENT_HP) / m_role.GetPropertyWithType (CDefender.EPropertyType.HP);
			// For example, 300 of 1000 HP gives 0.3, which is scaled to 30.
			leftPercent *= 100.0f;
			// 是否要自动喝药
			_AutoBlood (leftPercent);
		}

		void _AutoBlood(float leftHP)
		{
			// The 0.01 margin means HP exactly at the threshold does not trigger: 30 + 0.01 < 30
			// is false.
			if (m_setting.AutoUseBlood.GetValue<bool> () && leftHP + 0.01f< m_setting.UseBloodPercent.GetValue<int> ()) 
			{
				float level = m_role.GetPropertyWithType (CDefender.EPropertyType.LEVEL);
				float trans = m_role.GetPropertyWithType (CDefender.EPropertyType.TRANSFERLEVEL);
				if (m_bloods != null && m_bloods.Length > 0)
				{
					int itemId = -1;
					int index = -1;
					int lastItemId = -1;
					bool find = false;
					bool hasItem = true;
					string filterStr = string.Empty;
					t_globalBean filterBean = ConfigBean.getBean<t_globalBean, int>(10243);
					if (filterBean != null && !string.IsNullOrEmpty(filterBean.t_string_param))
					{
						filterStr = filterBean.t_string_param;
					}

                    if (m_setting.UseBigBlood.GetValue<bool>())       // 使用大量血药
					{
						find = false;
						// 使用背包中存在且符合条件(转生等级,排除使用不了的)的药(优先使用大药)
						for (index = m_bloods.Length -1;(index >= 0 && !find); --index) 
						{
							itemId = m_bloods[index];
							t_itemBean itemBean = ConfigBean.getBean<t_itemBean, int>(itemId);
							// A potion is eligible when the role's transfer level is above the
							// item's evolve level, or equal to it with the role level at least the
							// item level.
							if (trans > itemBean.t_evolve_level)
							{
								find = true;
							}
							else if (trans == itemBean.t_evolve_level && level >= itemBean.t_level)
							{
								find = true;
							}
							// lastItemId keeps the first eligible id whose text does not appear in
							// the filter string from config entry 10243. That id is the one
							// offered for purchase later.
							if (lastItemId < 0 && find && !filterStr.Contains(itemId.ToString()))
							{
								lastItemId = itemId;
							}
							if (find)
							{
								// hasItem turns false as soon as any eligible potion is owned,
								// which later blocks buying. The second Lua check, with true, must
								// also pass, or the search moves on.
								if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem",itemId))
								{
									hasItem = false;
									if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem",itemId,true))
									{
										find = false;
									}
								}
								else
								{
									find = false;
								}
							}						
						}
					}
					else        // 喜欢使用血小药 
					{
						// Same eligibility and ownership tests as the branch above, but scanning
						// from the first id forward.
						index = 0;
						find = false;
						while (index < m_bloods.Length && !find)
						{
							itemId = m_bloods[index];
							++index;
							t_itemBean itemBean = ConfigBean.getBean<t_itemBean, int>(itemId);
							if (trans > itemBean.t_evolve_level)
							{
								find = true;
							}
							else if (trans == itemBean.t_evolve_level && level >= itemBean.t_level)
							{
								find = true;
							}
							if (lastItemId < 0 && find && !filterStr.Contains(itemId.ToString()))
							{
								lastItemId = itemId;
                            }
                            if (find)
                            {
                                if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemId))
                                {
                                    hasItem = false;
                                    if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemId, true))
                                    {
                                        find = false;
                                    }
                                }
                                else
                                {
                                    find = false;
                                }
                            }  
						}
					}

							
					// itemId is the last id examined, which is the chosen potion when the search
					// succeeded.
					if (itemId > 0 && LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem",itemId))
					{
						if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem",itemId,true))
						{
							LuaBrigde.GetInstance().CallLua ("UseRoleItem",itemId,1,true);
						}
					}
					else
					{
						
						// Looks up the VIP row for the next level. When its t_drug_auto is 0, only
						// a recommendation is shown and nothing is bought.
						t_vipBean vipBean = ConfigBean.getBean<t_vipBean, int>(m_role.GetVipLevel() + 1);
                        if (vipBean != null && vipBean.t_drug_auto == 0)
                        {
                            LuaBrigde.GetInstance().CallLua("AddFuncRecommend", 6);
                            return;
                        }
						// Buying needs an eligible, unfiltered potion and no eligible potion owned
						// at all.
						if (hasItem && lastItemId > 0) 
						{
                            if (m_setting.AutoBuyBlood.GetValue<bool>())
                            {
                                LuaBrigde.GetInstance().CallLua("BuyItemFromHall", lastItemId, 1, true);
                            }
                            else
                            {
                                LuaBrigde.GetInstance().CallLua("AddFuncRecommend", 6);
                            }
						}
					}
				}
            }
        }
	}
}

/*
 * Holds one container object per game data table, loads each from its binary data, and indexes the
 * containers by row type so callers can fetch one row by key or a whole table. The shared instance
 * is reached through Instance, and its public fields expose every container directly. loadGlobal
 * loads and registers only the global table. loadAll clears the index, then loads and registers
 * every declared container in declaration order. GetBin and GetBinList read only the index; on any
 * miss they log an error through Unity's Debug.LogError and return null instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data.Containers
{
    public class GameDataManager
    {
        //下面是每个t_data对应的Container实例
        public t_languageContainer t_languageContainer = new t_languageContainer();
        public t_code_languageContainer t_code_languageContainer = new t_code_languageContainer();
        public t_mapContainer t_mapContainer = new t_mapContainer();
        public t_map_soundContainer t_map_soundContainer = new t_map_soundContainer();
        public t_equipContainer t_equipContainer = new t_equipContainer();
        public t_suitContainer t_suitContainer = new t_suitContainer();
        public t_star_suitContainer t_star_suitContainer = new t_star_suitContainer();
        public t_armor_partsContainer t_armor_partsContainer = new t_armor_partsContainer();
        public t_equip_clothesContainer t_equip_clothesContainer = new t_equip_clothesContainer();
        public t_guajiContainer t_guajiContainer = new t_guajiContainer();
        public t_biaoqingContainer t_biaoqingContainer = new t_biaoqingContainer();
        public t_dungeon_methodContainer t_dungeon_methodContainer = new t_dungeon_methodContainer();
        public t_gang_questionContainer t_gang_questionContainer = new t_gang_questionContainer();
        public t_seven_rewardContainer t_seven_rewardContainer = new t_seven_rewardContainer();
        public t_firstdropContainer t_firstdropContainer = new t_firstdropContainer();
        public t_spawerContainer t_spawerContainer = new t_spawerContainer();
        public t_randomnpcContainer t_randomnpcContainer = new t_randomnpcContainer();
        public t_mountaintopContainer t_mountaintopContainer = new t_mountaintopContainer();
        public t_weddingContainer t_weddingContainer = new t_weddingContainer();
        public t_qanda_rewardContainer t_qanda_rewardContainer = new t_qanda_rewardContainer();
        public t_qanda_questionContainer t_qanda_questionContainer = new t_qanda_questionContainer();
        public t_valkyrie_summonContainer t_valkyrie_summonContainer = new t_valkyrie_summonContainer();
        public t_valkyrie_levelContainer t_valkyrie_levelContainer = new t_valkyrie_levelContainer();
        public t_valkyrie_decomposeContainer t_valkyrie_decomposeContainer = new t_valkyrie_decomposeContainer();
        public t_resources_retriveContainer t_resources_retriveContainer = new t_resources_retriveContainer();
        public t_realmContainer t_realmContainer = new t_realmContainer();
        public t_topathletics_selfserverContainer t_topathletics_selfserverContainer = new t_topathletics_selfserverContainer();
        public t_topathletics_overserverContainer t_topathletics_overserverContainer = new t_topathletics_overserverContainer();
        public t_topathletics_rankrewardContainer t_topathletics_rankrewardContainer = new t_topathletics_rankrewardContainer();
        public t_topathletics_featsrewardContainer t_topathletics_featsrewardContainer = new t_topathletics_featsrewardContainer();
        public t_topathletics_timesContainer t_topathletics_timesContainer = new t_topathletics_timesContainer();
        public t_skybookContainer t_skybookContainer = new t_skybookContainer();
        public t_skybook_unlockContainer t_skybook_unlockContainer = new t_skybook_unlockContainer();
        public t_openserver_crazyContainer t_openserver_crazyContainer = new t_openserver_crazyContainer();
        public t_giftContainer t_giftContainer = new t_giftContainer();
        public t_days_giftpackContainer t_days_giftpackContainer = new t_days_giftpackContainer();
        public t_winning_streakContainer t_winning_streakContainer = new t_winning_streakContainer();
        public t_gang_dungeonContainer t_gang_dungeonContainer = new t_gang_dungeonContainer();
        public t_gangbattle_rewardContainer t_gangbattle_rewardContainer = new t_gangbattle_rewardContainer();
        public t_match_rewardContainer t_match_rewardContainer = new t_match_rewardContainer();
        public t_start_rankContainer t_start_rankContainer = new t_start_rankContainer();
        public t_start_rankrewardContainer t_start_rankrewardContainer = new t_start_rankrewardContainer();
        public t_tiredContainer t_tiredContainer = new t_tiredContainer();
        public t_expcave_loopContainer t_expcave_loopContainer = new t_expcave_loopContainer();
        public t_expcave_monsterlayerContainer t_expcave_monsterlayerContainer = new t_expcave_monsterlayerContainer();
        public t_expcave_monsterdropContainer t_expcave_monsterdropContainer = new t_expcave_monsterdropContainer();
        public t_expcave_layerContainer t_expcave_layerContainer = new t_expcave_layerContainer();
        public t_expcave_typeidContainer t_expcave_typeidContainer = new t_expcave_typeidContainer();
        public t_expcave_godsuitsContainer t_expcave_godsuitsContainer = new t_expcave_godsuitsContainer();
        public t_robot_nameContainer t_robot_nameContainer = new t_robot_nameContainer();
        public t_petmonster_languageContainer t_petmonster_languageContainer = new t_petmonster_languageContainer();
        public t_petbubble_termContainer t_petbubble_termContainer = new t_petbubble_termContainer();
        public t_dropContainer t_dropContainer = new t_dropContainer();
        public t_equip_composeContainer t_equip_composeContainer = new t_equip_composeContainer();
        public t_partContainer t_partContainer = new t_partContainer();
        public t_soulContainer t_soulContainer = new t_soulContainer();
        public t_transfor_gateContainer t_transfor_gateContainer = new t_transfor_gateContainer();
        public t_goodevilContainer t_goodevilContainer = new t_goodevilContainer();
        public t_npcContainer t_npcContainer = new t_npcContainer();
        public t_wingsContainer t_wingsContainer = new t_wingsContainer();
        /// <summary>
        /// The global table is the only container loaded by two methods. loadGlobal and loadAll
        /// both call loadDataFromBin on this same instance, so when both run the global table is
        /// read twice. Each time, the map entry points back to this one object.
        /// </summary>
        public t_globalContainer t_globalContainer = new t_globalContainer();
        public t_petContainer t_petContainer = new t_petContainer();
        public t_pet_growContainer t_pet_growContainer = new t_pet_growContainer();
        public t_role_aiContainer t_role_aiContainer = new t_role_aiContainer();
        public t_titleContainer t_titleContainer = new t_titleContainer();
        public t_main_taskContainer t_main_taskContainer = new t_main_taskContainer();
        public t_daily_taskContainer t_daily_taskContainer = new t_daily_taskContainer();
        public t_training_taskContainer t_training_taskContainer = new t_training_taskContainer();
        public t_guide_taskContainer t_guide_taskContainer = new t_guide_taskContainer();
        public t_challenge_taskContainer t_challenge_taskContainer = new t_challenge_taskContainer();
        public t_family_taskContainer t_family_taskContainer = new t_family_taskContainer();
        public t_branch_taskContainer t_branch_taskContainer = new t_branch_taskContainer();
        public t_mission_buttonContainer t_mission_buttonContainer = new t_mission_buttonContainer();
        public t_task_guideContainer t_task_guideContainer = new t_task_guideContainer();
        public t_daily_taskrewardContainer t_daily_taskrewardContainer = new t_daily_taskrewardContainer();
        public t_gift_backContainer t_gift_backContainer = new t_gift_backContainer();
        public t_dungeonContainer t_dungeonContainer = new t_dungeonContainer();
        public t_socialdungeondataContainer t_socialdungeondataContainer = new t_socialdungeondataContainer();
        public t_dartContainer t_dartContainer = new t_dartContainer();
        public t_collectionContainer t_collectionContainer = new t_collectionContainer();
        public t_chat_bubbleContainer t_chat_bubbleContainer = new t_chat_bubbleContainer();
        public t_activityContainer t_activityContainer = new t_activityContainer();
        public t_trialContainer t_trialContainer = new t_trialContainer();
        public t_familyContainer t_familyContainer = new t_familyContainer();
        public t_skytokenContainer t_skytokenContainer = new t_skytokenContainer();
        public t_guardianContainer t_guardianContainer = new t_guardianContainer();
        public t_monster_pathContainer t_monster_pathContainer = new t_monster_pathContainer();
        public t_skillContainer t_skillContainer = new t_skillContainer();
        public t_skill_effectContainer t_skill_effectContainer = new t_skill_effectContainer();
        public t_skill_btnContainer t_skill_btnContainer = new t_skill_btnContainer();
        public t_skill_showContainer t_skill_showContainer = new t_skill_showContainer();
        public t_dynamic_awardContainer t_dynamic_awardContainer = new t_dynamic_awardContainer();
        public t_mailContainer t_mailContainer = new t_mailContainer();
        public t_functionContainer t_functionContainer = new t_functionContainer();
        public t_chestContainer t_chestContainer = new t_chestContainer();
        public t_complex_boxContainer t_complex_boxContainer = new t_complex_boxContainer();
        public t_storydialogueContainer t_storydialogueContainer = new t_storydialogueContainer();
        public t_serialContainer t_serialContainer = new t_serialContainer();
        public t_serial_bubbleContainer t_serial_bubbleContainer = new t_serial_bubbleContainer();
        public t_storytipsContainer t_storytipsContainer = new t_storytipsContainer();
        public t_vipContainer t_vipContainer = new t_vipContainer();
        public t_guildContainer t_guildContainer = new t_guildContainer();
        public t_authorityContainer t_authorityContainer = new t_authorityContainer();
        public t_guild_skillContainer t_guild_skillContainer = new t_guild_skillContainer();
        public t_recommendContainer t_recommendContainer = new t_recommendContainer();
        public t_signdayrewardContainer t_signdayrewardContainer = new t_signdayrewardContainer();
        public t_accumulaterewardContainer t_accumulaterewardContainer = new t_accumulaterewardContainer();
        public t_onlinerewardContainer t_onlinerewardContainer = new t_onlinerewardContainer();
        public t_lvrewardContainer t_lvrewardContainer = new t_lvrewardContainer();
        public t_playerContainer t_playerContainer = new t_playerContainer();
        public t_jobContainer t_jobContainer = new t_jobContainer();
        public t_reinContainer t_reinContainer = new t_reinContainer();
        public t_propertyContainer t_propertyContainer = new t_propertyContainer();
        public t_perfect_propertyContainer t_perfect_propertyContainer = new t_perfect_propertyContainer();
        public t_soundContainer t_soundContainer = new t_soundContainer();
        public t_wnd_soundContainer t_wnd_soundContainer = new t_wnd_soundContainer();
        public t_facadeContainer t_facadeContainer = new t_facadeContainer();
        public t_facade_levelContainer t_facade_levelContainer = new t_facade_levelContainer();
        public t_dressContainer t_dressContainer = new t_dressContainer();
        public t_skytowerContainer t_skytowerContainer = new t_skytowerContainer();
        public t_intensifyContainer t_intensifyContainer = new t_intensifyContainer();
        public t_robotContainer t_robotContainer = new t_robotContainer();
        public t_robot_aiContainer t_robot_aiContainer = new t_robot_aiContainer();
        public t_sensitive_wordContainer t_sensitive_wordContainer = new t_sensitive_wordContainer();
        /// <summary>
        /// This is the only table whose load in loadAll is followed by a log call. That call
        /// reports the row count right after loading and before the table is registered.
        /// </summary>
        public t_display_settingContainer t_display_settingContainer = new t_display_settingContainer();
        public t_player_filterContainer t_player_filterContainer = new t_player_filterContainer();
        public t_effectContainer t_effectContainer = new t_effectContainer();
        public t_storeContainer t_storeContainer = new t_storeContainer();
        public t_motionContainer t_motionContainer = new t_motionContainer();
        public t_black_shopContainer t_black_shopContainer = new t_black_shopContainer();
        public t_cdkey_rewardContainer t_cdkey_rewardContainer = new t_cdkey_rewardContainer();
        public t_payContainer t_payContainer = new t_payContainer();
        public t_charge_envelopeContainer t_charge_envelopeContainer = new t_charge_envelopeContainer();
        public t_month_cardContainer t_month_cardContainer = new t_month_cardContainer();
        public t_prayContainer t_prayContainer = new t_prayContainer();
        public t_jackpotContainer t_jackpotContainer = new t_jackpotContainer();
        public t_lotteryContainer t_lotteryContainer = new t_lotteryContainer();
        public t_lottery_exchangeContainer t_lottery_exchangeContainer = new t_lottery_exchangeContainer();
        public t_lottery_listContainer t_lottery_listContainer = new t_lottery_listContainer();
        public t_flyContainer t_flyContainer = new t_flyContainer();
        public t_hang_shopContainer t_hang_shopContainer = new t_hang_shopContainer();
        public t_benedictionContainer t_benedictionContainer = new t_benedictionContainer();
        public t_buffContainer t_buffContainer = new t_buffContainer();
        public t_foreshowContainer t_foreshowContainer = new t_foreshowContainer();
        public t_notifyContainer t_notifyContainer = new t_notifyContainer();
        public t_platform_pay_idContainer t_platform_pay_idContainer = new t_platform_pay_idContainer();
        public t_sceneeffectContainer t_sceneeffectContainer = new t_sceneeffectContainer();
        public t_arenaContainer t_arenaContainer = new t_arenaContainer();
        public t_diamondContainer t_diamondContainer = new t_diamondContainer();
        public t_grooveContainer t_grooveContainer = new t_grooveContainer();
        public t_diamond_setContainer t_diamond_setContainer = new t_diamond_setContainer();
        public t_bodyContainer t_bodyContainer = new t_bodyContainer();
        public t_talismanContainer t_talismanContainer = new t_talismanContainer();
        public t_talisman_groupContainer t_talisman_groupContainer = new t_talisman_groupContainer();
        public t_talentContainer t_talentContainer = new t_talentContainer();
        public t_itemContainer t_itemContainer = new t_itemContainer();
        public t_item_typeContainer t_item_typeContainer = new t_item_typeContainer();
        public t_item_qualityContainer t_item_qualityContainer = new t_item_qualityContainer();
        public t_item_iconcellContainer t_item_iconcellContainer = new t_item_iconcellContainer();
        public t_pet_stageContainer t_pet_stageContainer = new t_pet_stageContainer();
        public t_pet_levelContainer t_pet_levelContainer = new t_pet_levelContainer();
        public t_skinContainer t_skinContainer = new t_skinContainer();
        public t_pillContainer t_pillContainer = new t_pillContainer();
        public t_wings_levelContainer t_wings_levelContainer = new t_wings_levelContainer();
        public t_wings_decomposeContainer t_wings_decomposeContainer = new t_wings_decomposeContainer();
        public t_mount_stageContainer t_mount_stageContainer = new t_mount_stageContainer();
        public t_talisman_levelContainer t_talisman_levelContainer = new t_talisman_levelContainer();
        public t_talisman_decomposeContainer t_talisman_decomposeContainer = new t_talisman_decomposeContainer();
        public t_godweapon_levelContainer t_godweapon_levelContainer = new t_godweapon_levelContainer();
        public t_godweapon_decomposeContainer t_godweapon_decomposeContainer = new t_godweapon_decomposeContainer();
        public t_armor_growContainer t_armor_growContainer = new t_armor_growContainer();
        public t_ring_growContainer t_ring_growContainer = new t_ring_growContainer();
        public t_armor_propertyContainer t_armor_propertyContainer = new t_armor_propertyContainer();
        public t_armor_stageContainer t_armor_stageContainer = new t_armor_stageContainer();
        public t_petrideContainer t_petrideContainer = new t_petrideContainer();
        public t_rideContainer t_rideContainer = new t_rideContainer();
        public t_targetContainer t_targetContainer = new t_targetContainer();
        public t_npc_funcContainer t_npc_funcContainer = new t_npc_funcContainer();
        public t_equip_suitContainer t_equip_suitContainer = new t_equip_suitContainer();
        public t_xianhuaContainer t_xianhuaContainer = new t_xianhuaContainer();
        public t_qinmiContainer t_qinmiContainer = new t_qinmiContainer();
        public t_treasureContainer t_treasureContainer = new t_treasureContainer();
        public t_jockpotContainer t_jockpotContainer = new t_jockpotContainer();
        public t_ragnarok_battlefieldContainer t_ragnarok_battlefieldContainer = new t_ragnarok_battlefieldContainer();
        public t_triplefield_rewardContainer t_triplefield_rewardContainer = new t_triplefield_rewardContainer();
        public t_triple_rankrewardContainer t_triple_rankrewardContainer = new t_triple_rankrewardContainer();
        public t_monsterContainer t_monsterContainer = new t_monsterContainer();
        public t_monster_propertyContainer t_monster_propertyContainer = new t_monster_propertyContainer();
        public t_addexpContainer t_addexpContainer = new t_addexpContainer();
        public t_hongbaoContainer t_hongbaoContainer = new t_hongbaoContainer();
        public t_activeContainer t_activeContainer = new t_activeContainer();
        public t_wildContainer t_wildContainer = new t_wildContainer();
        public t_wild_spawerContainer t_wild_spawerContainer = new t_wild_spawerContainer();
        public t_runeContainer t_runeContainer = new t_runeContainer();
        public t_rune_levelContainer t_rune_levelContainer = new t_rune_levelContainer();
        public t_rune_exchangeContainer t_rune_exchangeContainer = new t_rune_exchangeContainer();
        public t_rune_giftContainer t_rune_giftContainer = new t_rune_giftContainer();
        public t_day_payContainer t_day_payContainer = new t_day_payContainer();
        public t_remissionContainer t_remissionContainer = new t_remissionContainer();
        /// <summary>
        /// Last declared container, and also the last one loaded and registered by loadAll. It is
        /// in the map only if every earlier load and Add in that method returned normally.
        /// </summary>
        public t_mallContainer t_mallContainer = new t_mallContainer();

        /// <summary>
        /// Lookup index from row type (each container's BinType) to its container. GetBin and
        /// GetBinList read only this map, never the fields above. A table declared as a field but
        /// not added in loadAll cannot be reached through them. Until loadAll runs the map holds
        /// only the global table (loadGlobal), so any other lookup before that logs an error and
        /// returns null. It is a plain Dictionary
        /// with no locking, so lookups should not run while loadAll is still filling it.
        /// </summary>
        Dictionary<System.Type, BaseContainer> t_containerMap = new Dictionary<System.Type, BaseContainer>();
        /// <summary>
        /// The private constructor stops any code outside the class from creating a second manager,
        /// so every caller shares the fields and the type map of Instance.
        /// </summary>
        GameDataManager() { }
        /// <summary>
        /// Created during static initialization of the class, which also runs every field
        /// initializer above. That step builds the 200 containers and an empty type map before
        /// anything is loaded. Because the reference is readonly it cannot be replaced with a
        /// freshly loaded manager. A new load is done by calling loadAll again on this object,
        /// which the Clear at the start of loadAll makes possible.
        /// </summary>
        public static readonly GameDataManager Instance = new GameDataManager();

        /// <summary>
        /// Loads the global table and registers it by row type ahead of loadAll, for the rows read
        /// before it (ConfigManager.LoadBean). loadAll registers it again after clearing the map.
        /// </summary>
        public void loadGlobal()
        {
            // The table is loaded before it is registered. If loading throws, the exception leaves
            // this method and the map gets no global entry from this call.
            t_globalContainer.loadDataFromBin();
            // Uses the indexer, which, unlike Add, overwrites an existing entry. Calling
            // loadGlobal twice, or after loadAll, therefore replaces the global entry with the
            // same container instead of throwing a duplicate-key exception.
            t_containerMap[t_globalContainer.BinType] = t_globalContainer;
        }

        /// <summary>
        /// Loads all 200 tables and rebuilds the type map. For each table it calls loadDataFromBin
        /// first and then Add with that container's BinType, so a table is registered only after
        /// its load returns. There is no try/catch. An exception from any load or Add ends the
        /// method: tables before it stay loaded and registered, and tables after it are not loaded
        /// by this run and are missing from the map, so GetBin and GetBinList for them log an error
        /// and return null.
        /// </summary>
        public void loadAll()
        {
            // Clearing first lets loadAll run more than once; without it, a second run's first Add
            // would find its key present and throw. It also removes the entry set by loadGlobal.
            // From here until the global table is registered again below, lookups for the global
            // row type log an error and return null.
            t_containerMap.Clear();
            // Containers are loaded in place, and the object put into the map is the same instance
            // the public field holds. Code that reads the field and code that goes through GetBin
            // therefore see the same container.
            t_languageContainer.loadDataFromBin();
            // Add throws ArgumentException if the key is already in the map. After the Clear
            // above, that happens only if two containers report the same BinType; loadAll then
            // stops at the second of them. Tables after that point are neither reloaded nor
            // registered, though on a repeated run their fields may still hold data from an
            // earlier load. Every Add in this method depends on all BinType values being distinct.
            t_containerMap.Add(t_languageContainer.BinType, t_languageContainer);
            t_code_languageContainer.loadDataFromBin();
            t_containerMap.Add(t_code_languageContainer.BinType, t_code_languageContainer);
            t_mapContainer.loadDataFromBin();
            t_containerMap.Add(t_mapContainer.BinType, t_mapContainer);
            t_map_soundContainer.loadDataFromBin();
            t_containerMap.Add(t_map_soundContainer.BinType, t_map_soundContainer);
            t_equipContainer.loadDataFromBin();
            t_containerMap.Add(t_equipContainer.BinType, t_equipContainer);
            t_suitContainer.loadDataFromBin();
            t_containerMap.Add(t_suitContainer.BinType, t_suitContainer);
            t_star_suitContainer.loadDataFromBin();
            t_containerMap.Add(t_star_suitContainer.BinType, t_star_suitContainer);
            t_armor_partsContainer.loadDataFromBin();
            t_containerMap.Add(t_armor_partsContainer.BinType, t_armor_partsContainer);
            t_equip_clothesContainer.loadDataFromBin();
            t_containerMap.Add(t_equip_clothesContainer.BinType, t_equip_clothesContainer);
            t_guajiContainer.loadDataFromBin();
            t_containerMap.Add(t_guajiContainer.BinType, t_guajiContainer);
            t_biaoqingContainer.loadDataFromBin();
            t_containerMap.Add(t_biaoqingContainer.BinType, t_biaoqingContainer);
            t_dungeon_methodContainer.loadDataFromBin();
            t_containerMap.Add(t_dungeon_methodContainer.BinType, t_dungeon_methodContainer);
            t_gang_questionContainer.loadDataFromBin();
            t_containerMap.Add(t_gang_questionContainer.BinType, t_gang_questionContainer);
            t_seven_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_seven_rewardContainer.BinType, t_seven_rewardContainer);
            t_firstdropContainer.loadDataFromBin();
            t_containerMap.Add(t_firstdropContainer.BinType, t_firstdropContainer);
            t_spawerContainer.loadDataFromBin();
            t_containerMap.Add(t_spawerContainer.BinType, t_spawerContainer);
            t_randomnpcContainer.loadDataFromBin();
            t_containerMap.Add(t_randomnpcContainer.BinType, t_randomnpcContainer);
            t_mountaintopContainer.loadDataFromBin();
            t_containerMap.Add(t_mountaintopContainer.BinType, t_mountaintopContainer);
            t_weddingContainer.loadDataFromBin();
            t_containerMap.Add(t_weddingContainer.BinType, t_weddingContainer);
            t_qanda_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_qanda_rewardContainer.BinType, t_qanda_rewardContainer);
            t_qanda_questionContainer.loadDataFromBin();
            t_containerMap.Add(t_qanda_questionContainer.BinType, t_qanda_questionContainer);
            t_valkyrie_summonContainer.loadDataFromBin();
            t_containerMap.Add(t_valkyrie_summonContainer.BinType, t_valkyrie_summonContainer);
            t_valkyrie_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_valkyrie_levelContainer.BinType, t_valkyrie_levelContainer);
            t_valkyrie_decomposeContainer.loadDataFromBin();
            t_containerMap.Add(t_valkyrie_decomposeContainer.BinType, t_valkyrie_decomposeContainer);
            t_resources_retriveContainer.loadDataFromBin();
            t_containerMap.Add(t_resources_retriveContainer.BinType, t_resources_retriveContainer);
            t_realmContainer.loadDataFromBin();
            t_containerMap.Add(t_realmContainer.BinType, t_realmContainer);
            t_topathletics_selfserverContainer.loadDataFromBin();
            t_containerMap.Add(t_topathletics_selfserverContainer.BinType, t_topathletics_selfserverContainer);
            t_topathletics_overserverContainer.loadDataFromBin();
            t_containerMap.Add(t_topathletics_overserverContainer.BinType, t_topathletics_overserverContainer);
            t_topathletics_rankrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_topathletics_rankrewardContainer.BinType, t_topathletics_rankrewardContainer);
            t_topathletics_featsrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_topathletics_featsrewardContainer.BinType, t_topathletics_featsrewardContainer);
            t_topathletics_timesContainer.loadDataFromBin();
            t_containerMap.Add(t_topathletics_timesContainer.BinType, t_topathletics_timesContainer);
            t_skybookContainer.loadDataFromBin();
            t_containerMap.Add(t_skybookContainer.BinType, t_skybookContainer);
            t_skybook_unlockContainer.loadDataFromBin();
            t_containerMap.Add(t_skybook_unlockContainer.BinType, t_skybook_unlockContainer);
            t_openserver_crazyContainer.loadDataFromBin();
            t_containerMap.Add(t_openserver_crazyContainer.BinType, t_openserver_crazyContainer);
            t_giftContainer.loadDataFromBin();
            t_containerMap.Add(t_giftContainer.BinType, t_giftContainer);
            t_days_giftpackContainer.loadDataFromBin();
            t_containerMap.Add(t_days_giftpackContainer.BinType, t_days_giftpackContainer);
            t_winning_streakContainer.loadDataFromBin();
            t_containerMap.Add(t_winning_streakContainer.BinType, t_winning_streakContainer);
            t_gang_dungeonContainer.loadDataFromBin();
            t_containerMap.Add(t_gang_dungeonContainer.BinType, t_gang_dungeonContainer);
            t_gangbattle_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_gangbattle_rewardContainer.BinType, t_gangbattle_rewardContainer);
            t_match_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_match_rewardContainer.BinType, t_match_rewardContainer);
            t_start_rankContainer.loadDataFromBin();
            t_containerMap.Add(t_start_rankContainer.BinType, t_start_rankContainer);
            t_start_rankrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_start_rankrewardContainer.BinType, t_start_rankrewardContainer);
            t_tiredContainer.loadDataFromBin();
            t_containerMap.Add(t_tiredContainer.BinType, t_tiredContainer);
            t_expcave_loopContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_loopContainer.BinType, t_expcave_loopContainer);
            t_expcave_monsterlayerContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_monsterlayerContainer.BinType, t_expcave_monsterlayerContainer);
            t_expcave_monsterdropContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_monsterdropContainer.BinType, t_expcave_monsterdropContainer);
            t_expcave_layerContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_layerContainer.BinType, t_expcave_layerContainer);
            t_expcave_typeidContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_typeidContainer.BinType, t_expcave_typeidContainer);
            t_expcave_godsuitsContainer.loadDataFromBin();
            t_containerMap.Add(t_expcave_godsuitsContainer.BinType, t_expcave_godsuitsContainer);
            t_robot_nameContainer.loadDataFromBin();
            t_containerMap.Add(t_robot_nameContainer.BinType, t_robot_nameContainer);
            t_petmonster_languageContainer.loadDataFromBin();
            t_containerMap.Add(t_petmonster_languageContainer.BinType, t_petmonster_languageContainer);
            t_petbubble_termContainer.loadDataFromBin();
            t_containerMap.Add(t_petbubble_termContainer.BinType, t_petbubble_termContainer);
            t_dropContainer.loadDataFromBin();
            t_containerMap.Add(t_dropContainer.BinType, t_dropContainer);
            t_equip_composeContainer.loadDataFromBin();
            t_containerMap.Add(t_equip_composeContainer.BinType, t_equip_composeContainer);
            t_partContainer.loadDataFromBin();
            t_containerMap.Add(t_partContainer.BinType, t_partContainer);
            t_soulContainer.loadDataFromBin();
            t_containerMap.Add(t_soulContainer.BinType, t_soulContainer);
            t_transfor_gateContainer.loadDataFromBin();
            t_containerMap.Add(t_transfor_gateContainer.BinType, t_transfor_gateContainer);
            t_goodevilContainer.loadDataFromBin();
            t_containerMap.Add(t_goodevilContainer.BinType, t_goodevilContainer);
            t_npcContainer.loadDataFromBin();
            t_containerMap.Add(t_npcContainer.BinType, t_npcContainer);
            t_wingsContainer.loadDataFromBin();
            t_containerMap.Add(t_wingsContainer.BinType, t_wingsContainer);
            // The global table is the 61st pair in this method, so 60 tables are already
            // registered when it is reached. This calls loadDataFromBin again on the same
            // container, even if loadGlobal already loaded it, instead of reusing the earlier
            // result.
            t_globalContainer.loadDataFromBin();
            // Uses Add here, not the indexer that loadGlobal uses. It does not collide with
            // loadGlobal's entry only because the Clear at the top removed that entry. From this
            // point the global row type can be reached through GetBin again.
            t_containerMap.Add(t_globalContainer.BinType, t_globalContainer);
            t_petContainer.loadDataFromBin();
            t_containerMap.Add(t_petContainer.BinType, t_petContainer);
            t_pet_growContainer.loadDataFromBin();
            t_containerMap.Add(t_pet_growContainer.BinType, t_pet_growContainer);
            t_role_aiContainer.loadDataFromBin();
            t_containerMap.Add(t_role_aiContainer.BinType, t_role_aiContainer);
            t_titleContainer.loadDataFromBin();
            t_containerMap.Add(t_titleContainer.BinType, t_titleContainer);
            t_main_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_main_taskContainer.BinType, t_main_taskContainer);
            t_daily_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_daily_taskContainer.BinType, t_daily_taskContainer);
            t_training_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_training_taskContainer.BinType, t_training_taskContainer);
            t_guide_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_guide_taskContainer.BinType, t_guide_taskContainer);
            t_challenge_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_challenge_taskContainer.BinType, t_challenge_taskContainer);
            t_family_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_family_taskContainer.BinType, t_family_taskContainer);
            t_branch_taskContainer.loadDataFromBin();
            t_containerMap.Add(t_branch_taskContainer.BinType, t_branch_taskContainer);
            t_mission_buttonContainer.loadDataFromBin();
            t_containerMap.Add(t_mission_buttonContainer.BinType, t_mission_buttonContainer);
            t_task_guideContainer.loadDataFromBin();
            t_containerMap.Add(t_task_guideContainer.BinType, t_task_guideContainer);
            t_daily_taskrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_daily_taskrewardContainer.BinType, t_daily_taskrewardContainer);
            t_gift_backContainer.loadDataFromBin();
            t_containerMap.Add(t_gift_backContainer.BinType, t_gift_backContainer);
            t_dungeonContainer.loadDataFromBin();
            t_containerMap.Add(t_dungeonContainer.BinType, t_dungeonContainer);
            t_socialdungeondataContainer.loadDataFromBin();
            t_containerMap.Add(t_socialdungeondataContainer.BinType, t_socialdungeondataContainer);
            t_dartContainer.loadDataFromBin();
            t_containerMap.Add(t_dartContainer.BinType, t_dartContainer);
            t_collectionContainer.loadDataFromBin();
            t_containerMap.Add(t_collectionContainer.BinType, t_collectionContainer);
            t_chat_bubbleContainer.loadDataFromBin();
            t_containerMap.Add(t_chat_bubbleContainer.BinType, t_chat_bubbleContainer);
            t_activityContainer.loadDataFromBin();
            t_containerMap.Add(t_activityContainer.BinType, t_activityContainer);
            t_trialContainer.loadDataFromBin();
            t_containerMap.Add(t_trialContainer.BinType, t_trialContainer);
            t_familyContainer.loadDataFromBin();
            t_containerMap.Add(t_familyContainer.BinType, t_familyContainer);
            t_skytokenContainer.loadDataFromBin();
            t_containerMap.Add(t_skytokenContainer.BinType, t_skytokenContainer);
            t_guardianContainer.loadDataFromBin();
            t_containerMap.Add(t_guardianContainer.BinType, t_guardianContainer);
            t_monster_pathContainer.loadDataFromBin();
            t_containerMap.Add(t_monster_pathContainer.BinType, t_monster_pathContainer);
            t_skillContainer.loadDataFromBin();
            t_containerMap.Add(t_skillContainer.BinType, t_skillContainer);
            t_skill_effectContainer.loadDataFromBin();
            t_containerMap.Add(t_skill_effectContainer.BinType, t_skill_effectContainer);
            t_skill_btnContainer.loadDataFromBin();
            t_containerMap.Add(t_skill_btnContainer.BinType, t_skill_btnContainer);
            t_skill_showContainer.loadDataFromBin();
            t_containerMap.Add(t_skill_showContainer.BinType, t_skill_showContainer);
            t_dynamic_awardContainer.loadDataFromBin();
            t_containerMap.Add(t_dynamic_awardContainer.BinType, t_dynamic_awardContainer);
            t_mailContainer.loadDataFromBin();
            t_containerMap.Add(t_mailContainer.BinType, t_mailContainer);
            t_functionContainer.loadDataFromBin();
            t_containerMap.Add(t_functionContainer.BinType, t_functionContainer);
            t_chestContainer.loadDataFromBin();
            t_containerMap.Add(t_chestContainer.BinType, t_chestContainer);
            t_complex_boxContainer.loadDataFromBin();
            t_containerMap.Add(t_complex_boxContainer.BinType, t_complex_boxContainer);
            t_storydialogueContainer.loadDataFromBin();
            t_containerMap.Add(t_storydialogueContainer.BinType, t_storydialogueContainer);
            t_serialContainer.loadDataFromBin();
            t_containerMap.Add(t_serialContainer.BinType, t_serialContainer);
            t_serial_bubbleContainer.loadDataFromBin();
            t_containerMap.Add(t_serial_bubbleContainer.BinType, t_serial_bubbleContainer);
            t_storytipsContainer.loadDataFromBin();
            t_containerMap.Add(t_storytipsContainer.BinType, t_storytipsContainer);
            t_vipContainer.loadDataFromBin();
            t_containerMap.Add(t_vipContainer.BinType, t_vipContainer);
            t_guildContainer.loadDataFromBin();
            t_containerMap.Add(t_guildContainer.BinType, t_guildContainer);
            t_authorityContainer.loadDataFromBin();
            t_containerMap.Add(t_authorityContainer.BinType, t_authorityContainer);
            t_guild_skillContainer.loadDataFromBin();
            t_containerMap.Add(t_guild_skillContainer.BinType, t_guild_skillContainer);
            t_recommendContainer.loadDataFromBin();
            t_containerMap.Add(t_recommendContainer.BinType, t_recommendContainer);
            t_signdayrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_signdayrewardContainer.BinType, t_signdayrewardContainer);
            t_accumulaterewardContainer.loadDataFromBin();
            t_containerMap.Add(t_accumulaterewardContainer.BinType, t_accumulaterewardContainer);
            t_onlinerewardContainer.loadDataFromBin();
            t_containerMap.Add(t_onlinerewardContainer.BinType, t_onlinerewardContainer);
            t_lvrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_lvrewardContainer.BinType, t_lvrewardContainer);
            t_playerContainer.loadDataFromBin();
            t_containerMap.Add(t_playerContainer.BinType, t_playerContainer);
            t_jobContainer.loadDataFromBin();
            t_containerMap.Add(t_jobContainer.BinType, t_jobContainer);
            t_reinContainer.loadDataFromBin();
            t_containerMap.Add(t_reinContainer.BinType, t_reinContainer);
            t_propertyContainer.loadDataFromBin();
            t_containerMap.Add(t_propertyContainer.BinType, t_propertyContainer);
            t_perfect_propertyContainer.loadDataFromBin();
            t_containerMap.Add(t_perfect_propertyContainer.BinType, t_perfect_propertyContainer);
            t_soundContainer.loadDataFromBin();
            t_containerMap.Add(t_soundContainer.BinType, t_soundContainer);
            t_wnd_soundContainer.loadDataFromBin();
            t_containerMap.Add(t_wnd_soundContainer.BinType, t_wnd_soundContainer);
            t_facadeContainer.loadDataFromBin();
            t_containerMap.Add(t_facadeContainer.BinType, t_facadeContainer);
            t_facade_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_facade_levelContainer.BinType, t_facade_levelContainer);
            t_dressContainer.loadDataFromBin();
            t_containerMap.Add(t_dressContainer.BinType, t_dressContainer);
            t_skytowerContainer.loadDataFromBin();
            t_containerMap.Add(t_skytowerContainer.BinType, t_skytowerContainer);
            t_intensifyContainer.loadDataFromBin();
            t_containerMap.Add(t_intensifyContainer.BinType, t_intensifyContainer);
            t_robotContainer.loadDataFromBin();
            t_containerMap.Add(t_robotContainer.BinType, t_robotContainer);
            t_robot_aiContainer.loadDataFromBin();
            t_containerMap.Add(t_robot_aiContainer.BinType, t_robot_aiContainer);
            t_sensitive_wordContainer.loadDataFromBin();
            t_containerMap.Add(t_sensitive_wordContainer.BinType, t_sensitive_wordContainer);
            t_display_settingContainer.loadDataFromBin();
            // Logs the display setting table's row count through Debuger.Log, with a label and the
            // count passed as separate arguments. It calls getList on the container directly
            // because the table has not been added to the map yet, so GetBinList would still miss
            // it here.
            Debuger.Log("显示设置表行数:", t_display_settingContainer.getList().Count);
            // Registration comes after the log call. If reading the row count throws, the display
            // setting table stays out of the map, and so does every table after it.
            t_containerMap.Add(t_display_settingContainer.BinType, t_display_settingContainer);
            t_player_filterContainer.loadDataFromBin();
            t_containerMap.Add(t_player_filterContainer.BinType, t_player_filterContainer);
            t_effectContainer.loadDataFromBin();
            t_containerMap.Add(t_effectContainer.BinType, t_effectContainer);
            t_storeContainer.loadDataFromBin();
            t_containerMap.Add(t_storeContainer.BinType, t_storeContainer);
            t_motionContainer.loadDataFromBin();
            t_containerMap.Add(t_motionContainer.BinType, t_motionContainer);
            t_black_shopContainer.loadDataFromBin();
            t_containerMap.Add(t_black_shopContainer.BinType, t_black_shopContainer);
            t_cdkey_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_cdkey_rewardContainer.BinType, t_cdkey_rewardContainer);
            t_payContainer.loadDataFromBin();
            t_containerMap.Add(t_payContainer.BinType, t_payContainer);
            t_charge_envelopeContainer.loadDataFromBin();
            t_containerMap.Add(t_charge_envelopeContainer.BinType, t_charge_envelopeContainer);
            t_month_cardContainer.loadDataFromBin();
            t_containerMap.Add(t_month_cardContainer.BinType, t_month_cardContainer);
            t_prayContainer.loadDataFromBin();
            t_containerMap.Add(t_prayContainer.BinType, t_prayContainer);
            t_jackpotContainer.loadDataFromBin();
            t_containerMap.Add(t_jackpotContainer.BinType, t_jackpotContainer);
            t_lotteryContainer.loadDataFromBin();
            t_containerMap.Add(t_lotteryContainer.BinType, t_lotteryContainer);
            t_lottery_exchangeContainer.loadDataFromBin();
            t_containerMap.Add(t_lottery_exchangeContainer.BinType, t_lottery_exchangeContainer);
            t_lottery_listContainer.loadDataFromBin();
            t_containerMap.Add(t_lottery_listContainer.BinType, t_lottery_listContainer);
            t_flyContainer.loadDataFromBin();
            t_containerMap.Add(t_flyContainer.BinType, t_flyContainer);
            t_hang_shopContainer.loadDataFromBin();
            t_containerMap.Add(t_hang_shopContainer.BinType, t_hang_shopContainer);
            t_benedictionContainer.loadDataFromBin();
            t_containerMap.Add(t_benedictionContainer.BinType, t_benedictionContainer);
            t_buffContainer.loadDataFromBin();
            t_containerMap.Add(t_buffContainer.BinType, t_buffContainer);
            t_foreshowContainer.loadDataFromBin();
            t_containerMap.Add(t_foreshowContainer.BinType, t_foreshowContainer);
            t_notifyContainer.loadDataFromBin();
            t_containerMap.Add(t_notifyContainer.BinType, t_notifyContainer);
            t_platform_pay_idContainer.loadDataFromBin();
            t_containerMap.Add(t_platform_pay_idContainer.BinType, t_platform_pay_idContainer);
            t_sceneeffectContainer.loadDataFromBin();
            t_containerMap.Add(t_sceneeffectContainer.BinType, t_sceneeffectContainer);
            t_arenaContainer.loadDataFromBin();
            t_containerMap.Add(t_arenaContainer.BinType, t_arenaContainer);
            t_diamondContainer.loadDataFromBin();
            t_containerMap.Add(t_diamondContainer.BinType, t_diamondContainer);
            t_grooveContainer.loadDataFromBin();
            t_containerMap.Add(t_grooveContainer.BinType, t_grooveContainer);
            t_diamond_setContainer.loadDataFromBin();
            t_containerMap.Add(t_diamond_setContainer.BinType, t_diamond_setContainer);
            t_bodyContainer.loadDataFromBin();
            t_containerMap.Add(t_bodyContainer.BinType, t_bodyContainer);
            t_talismanContainer.loadDataFromBin();
            t_containerMap.Add(t_talismanContainer.BinType, t_talismanContainer);
            t_talisman_groupContainer.loadDataFromBin();
            t_containerMap.Add(t_talisman_groupContainer.BinType, t_talisman_groupContainer);
            t_talentContainer.loadDataFromBin();
            t_containerMap.Add(t_talentContainer.BinType, t_talentContainer);
            // A worked case of the failure rule: this item table is pair number 156, so if its
            // load throws, the 155 tables before it stay reachable through GetBin. The item table
            // and every table after it are not. On a repeated loadAll, those later fields keep
            // whatever the previous run loaded, even though the map no longer lists them.
            t_itemContainer.loadDataFromBin();
            t_containerMap.Add(t_itemContainer.BinType, t_itemContainer);
            t_item_typeContainer.loadDataFromBin();
            t_containerMap.Add(t_item_typeContainer.BinType, t_item_typeContainer);
            t_item_qualityContainer.loadDataFromBin();
            t_containerMap.Add(t_item_qualityContainer.BinType, t_item_qualityContainer);
            t_item_iconcellContainer.loadDataFromBin();
            t_containerMap.Add(t_item_iconcellContainer.BinType, t_item_iconcellContainer);
            t_pet_stageContainer.loadDataFromBin();
            t_containerMap.Add(t_pet_stageContainer.BinType, t_pet_stageContainer);
            t_pet_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_pet_levelContainer.BinType, t_pet_levelContainer);
            t_skinContainer.loadDataFromBin();
            t_containerMap.Add(t_skinContainer.BinType, t_skinContainer);
            t_pillContainer.loadDataFromBin();
            t_containerMap.Add(t_pillContainer.BinType, t_pillContainer);
            t_wings_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_wings_levelContainer.BinType, t_wings_levelContainer);
            t_wings_decomposeContainer.loadDataFromBin();
            t_containerMap.Add(t_wings_decomposeContainer.BinType, t_wings_decomposeContainer);
            t_mount_stageContainer.loadDataFromBin();
            t_containerMap.Add(t_mount_stageContainer.BinType, t_mount_stageContainer);
            t_talisman_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_talisman_levelContainer.BinType, t_talisman_levelContainer);
            t_talisman_decomposeContainer.loadDataFromBin();
            t_containerMap.Add(t_talisman_decomposeContainer.BinType, t_talisman_decomposeContainer);
            t_godweapon_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_godweapon_levelContainer.BinType, t_godweapon_levelContainer);
            t_godweapon_decomposeContainer.loadDataFromBin();
            t_containerMap.Add(t_godweapon_decomposeContainer.BinType, t_godweapon_decomposeContainer);
            t_armor_growContainer.loadDataFromBin();
            t_containerMap.Add(t_armor_growContainer.BinType, t_armor_growContainer);
            t_ring_growContainer.loadDataFromBin();
            t_containerMap.Add(t_ring_growContainer.BinType, t_ring_growContainer);
            t_armor_propertyContainer.loadDataFromBin();
            t_containerMap.Add(t_armor_propertyContainer.BinType, t_armor_propertyContainer);
            t_armor_stageContainer.loadDataFromBin();
            t_containerMap.Add(t_armor_stageContainer.BinType, t_armor_stageContainer);
            t_petrideContainer.loadDataFromBin();
            t_containerMap.Add(t_petrideContainer.BinType, t_petrideContainer);
            t_rideContainer.loadDataFromBin();
            t_containerMap.Add(t_rideContainer.BinType, t_rideContainer);
            t_targetContainer.loadDataFromBin();
            t_containerMap.Add(t_targetContainer.BinType, t_targetContainer);
            t_npc_funcContainer.loadDataFromBin();
            t_containerMap.Add(t_npc_funcContainer.BinType, t_npc_funcContainer);
            t_equip_suitContainer.loadDataFromBin();
            t_containerMap.Add(t_equip_suitContainer.BinType, t_equip_suitContainer);
            t_xianhuaContainer.loadDataFromBin();
            t_containerMap.Add(t_xianhuaContainer.BinType, t_xianhuaContainer);
            t_qinmiContainer.loadDataFromBin();
            t_containerMap.Add(t_qinmiContainer.BinType, t_qinmiContainer);
            t_treasureContainer.loadDataFromBin();
            t_containerMap.Add(t_treasureContainer.BinType, t_treasureContainer);
            t_jockpotContainer.loadDataFromBin();
            t_containerMap.Add(t_jockpotContainer.BinType, t_jockpotContainer);
            t_ragnarok_battlefieldContainer.loadDataFromBin();
            t_containerMap.Add(t_ragnarok_battlefieldContainer.BinType, t_ragnarok_battlefieldContainer);
            t_triplefield_rewardContainer.loadDataFromBin();
            t_containerMap.Add(t_triplefield_rewardContainer.BinType, t_triplefield_rewardContainer);
            t_triple_rankrewardContainer.loadDataFromBin();
            t_containerMap.Add(t_triple_rankrewardContainer.BinType, t_triple_rankrewardContainer);
            t_monsterContainer.loadDataFromBin();
            t_containerMap.Add(t_monsterContainer.BinType, t_monsterContainer);
            t_monster_propertyContainer.loadDataFromBin();
            t_containerMap.Add(t_monster_propertyContainer.BinType, t_monster_propertyContainer);
            t_addexpContainer.loadDataFromBin();
            t_containerMap.Add(t_addexpContainer.BinType, t_addexpContainer);
            t_hongbaoContainer.loadDataFromBin();
            t_containerMap.Add(t_hongbaoContainer.BinType, t_hongbaoContainer);
            t_activeContainer.loadDataFromBin();
            t_containerMap.Add(t_activeContainer.BinType, t_activeContainer);
            t_wildContainer.loadDataFromBin();
            t_containerMap.Add(t_wildContainer.BinType, t_wildContainer);
            t_wild_spawerContainer.loadDataFromBin();
            t_containerMap.Add(t_wild_spawerContainer.BinType, t_wild_spawerContainer);
            t_runeContainer.loadDataFromBin();
            t_containerMap.Add(t_runeContainer.BinType, t_runeContainer);
            t_rune_levelContainer.loadDataFromBin();
            t_containerMap.Add(t_rune_levelContainer.BinType, t_rune_levelContainer);
            t_rune_exchangeContainer.loadDataFromBin();
            t_containerMap.Add(t_rune_exchangeContainer.BinType, t_rune_exchangeContainer);
            t_rune_giftContainer.loadDataFromBin();
            t_containerMap.Add(t_rune_giftContainer.BinType, t_rune_giftContainer);
            t_day_payContainer.loadDataFromBin();
            t_containerMap.Add(t_day_payContainer.BinType, t_day_payContainer);
            t_remissionContainer.loadDataFromBin();
            t_containerMap.Add(t_remissionContainer.BinType, t_remissionContainer);
            t_mallContainer.loadDataFromBin();
            // After this Add returns, the map holds 200 entries, one for each declared container,
            // and loadAll finishes. Fewer entries afterwards mean the method stopped early at the
            // first missing table in declaration order.
            t_containerMap.Add(t_mallContainer.BinType, t_mallContainer);
        }
        /// <summary>
        /// Returns the row of table T whose key equals key, or null. typeof(T) must equal exactly
        /// the BinType a container registered, so passing a base type such as BaseBin finds
        /// nothing. K must match the key type of that container's map exactly, because the as-cast
        /// accepts only Dictionary&lt;K, T&gt;. Example: for a table keyed by int, a call with K =
        /// long fails the cast and logs the same message as a missing key. Every miss logs and
        /// returns null, so callers must check the result.
        /// </summary>
        public T GetBin<T, K>(K key) where T : BaseBin
        {
            // The type argument chosen at the call site, not any runtime object, selects the
            // container.
            System.Type type = typeof(T);
            // ContainsKey guards the indexer below, which would throw KeyNotFoundException for an
            // unregistered type. This check fails for every table before loadAll runs, except the
            // global table once loadGlobal has run.
            if (t_containerMap.ContainsKey(type))
            {
                // Reached only after ContainsKey succeeded, so this indexer finds the entry.
                BaseContainer container = t_containerMap[type];
                // The map from getMap() is narrowed with as, which yields null instead of throwing
                // when the object is not exactly a Dictionary<K, T>. Generic dictionaries are not
                // variant: an int-keyed map does not match K = long or K = uint, and a map of a
                // derived row type does not match a base T.
                var map = container.getMap() as Dictionary<K, T>;
                // A wrong K and a key absent from the table both fall through to the same log
                // line, so the message alone does not tell them apart. If K is a reference type
                // and key is null, Dictionary's ContainsKey throws ArgumentNullException before
                // anything is logged.
                if (map != null && map.ContainsKey(key))
                {
                    // The row is read a second time through the indexer after ContainsKey. The two
                    // lookups agree as long as nothing reloads this container in between.
                    return map[key];
                }
            }
            // Reached in three cases: the type is not registered, the cast found a different
            // dictionary type, or the key is absent. The message joins the row type's Name and the
            // key by string concatenation. For example, a miss on GetBin<X, int>(1001) logs "can
            // not find Bin > X id > 1001", and a null reference key prints as nothing after "id >
            // ".
            Debug.LogError("can not find Bin > " + type.Name + " id > " + key);
            // Null, not an exception, signals the miss. Using the result without a check turns a
            // missing row into a NullReferenceException at the call site rather than at this
            // lookup.
            return null;
        }
        /// <summary>
        /// Returns the whole table of row type T as a List&lt;T&gt;, or null. It selects the
        /// container with the same typeof(T) rule as GetBin, then narrows getList() with as, so T
        /// must be exactly the registered row type. There is no key check, so a table with no rows
        /// still returns its list with Count 0, provided getList returns a List&lt;T&gt; rather
        /// than null.
        /// </summary>
        public List<T> GetBinList<T>() where T : BaseBin
        {
            System.Type type = typeof(T);
            // Before loadAll, only the global row type passes this check, and only if loadGlobal
            // ran. A request for any other table logs and returns null.
            if (t_containerMap.ContainsKey(type))
            {
                BaseContainer container = t_containerMap[type];
                // List<T> is not covariant, so a list of a derived row type is not returned for a
                // base T. The as-cast gives null and control falls through to the error log.
                var list = container.getList() as List<T>;
                // A null here means either the cast failed or getList returned null; both end at
                // the same error log.
                if (list != null)
                {
                    // Hands back the reference that getList returned, without copying it in this
                    // method. Whether that reference is the container's own storage depends on
                    // getList.
                    return list;
                }
            }
            // Unlike GetBin's message, this one has no id part because no key is involved. An
            // unregistered type and a wrong element type log identical text.
            Debug.LogError("can not find Bin > " + type.Name);
            // Callers must check for null before iterating, since a foreach over the null result
            // throws NullReferenceException.
            return null;
        }
    }
}

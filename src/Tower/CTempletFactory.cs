/*
 * Creates pooled game entities by template type and fills them from config templates and instance
 * data. The constructor maps each type to its config container, so GetTemplateObj can look up a
 * template by id. CreateObject takes a fresh entity from _NewTempEntity and sets its template id.
 * It then runs InitTemplate when a template exists, runs InitInstance with the instance data, and
 * returns the entity cast to T. GetInstance builds the single factory lazily, reading the
 * GameDataManager containers at that moment.
 */
using System.Collections.Generic;
using System.Collections;
using Data.Beans;
using Data.Containers;

namespace Tower
{
    public class CTempletFactory : IClassCache
    {
        private static CTempletFactory m_instace;
        private Dictionary<ETempletType, IDictionary> m_tempData;

        public CTempletFactory()
        {

            // ITEM and Good share the item table, and PET and Valkyrie share the skin table. ROLE
            // and Statue have no entry because GetTemplateObj maps ROLE to PLAYER and returns null
            // for Statue before indexing, so every in-range type reaches a key that exists.
            m_tempData = new Dictionary<ETempletType, IDictionary>(new ETempletTypeCompare());
            //将各个容器数据添加字典中，方便查找
            m_tempData.Add(ETempletType.PLAYER, GameDataManager.Instance.t_playerContainer.getMap());
            m_tempData.Add(ETempletType.ITEM, GameDataManager.Instance.t_itemContainer.getMap());
            m_tempData.Add(ETempletType.MONSTER, GameDataManager.Instance.t_monsterContainer.getMap());
            m_tempData.Add(ETempletType.EQUIP, GameDataManager.Instance.t_equipContainer.getMap());
            m_tempData.Add(ETempletType.TransforGate, GameDataManager.Instance.t_transfor_gateContainer.getMap());
            m_tempData.Add(ETempletType.PET, GameDataManager.Instance.t_skinContainer.getMap());
            m_tempData.Add(ETempletType.NPC, GameDataManager.Instance.t_npcContainer.getMap());
            m_tempData.Add(ETempletType.Escort, GameDataManager.Instance.t_dartContainer.getMap());
            m_tempData.Add(ETempletType.Collection, GameDataManager.Instance.t_collectionContainer.getMap());
            m_tempData.Add(ETempletType.Good, GameDataManager.Instance.t_itemContainer.getMap());
            m_tempData.Add(ETempletType.FlyBoard, GameDataManager.Instance.t_flyContainer.getMap());
            m_tempData.Add(ETempletType.Valkyrie, GameDataManager.Instance.t_skinContainer.getMap());
        }

        public static CTempletFactory GetInstance()
        {
            if (m_instace == null)
            {
                m_instace = new CTempletFactory();
            }

            return m_instace;
        }

        //创建一个实体
        private CEntity _NewTempEntity(ETempletType eType)
        {
            CEntity pEntity = null;

            // Valid types run from PLAYER (1) to Valkyrie (14); MAXNUM (15) or anything outside
            // that range logs an error and gives null.
            if (eType < ETempletType.PLAYER || eType >= ETempletType.MAXNUM)
            {
                Debuger.Err("NewTempEntity eType is error eType =" + eType);
                return null;
            }

            switch (eType)
            {
                case ETempletType.PLAYER:
                    pEntity = CClassCacheManager.New<CPlayer>();
                    break;
                case ETempletType.ROLE:
                    // ROLE hands back the single main-role object instead of a pooled one.
                    pEntity = CRole.GetInstance();
                    break;
                // ITEM and EQUIP create nothing, so CreateObject reports failure for them.
                case ETempletType.ITEM:
                    break;
                case ETempletType.MONSTER:
                    pEntity = CClassCacheManager.New<CMonster>();
                    break;
                case ETempletType.EQUIP:
                    break;
                case ETempletType.TransforGate:
                    pEntity = CClassCacheManager.New<CTransforGate>();
                    break;
                case ETempletType.PET:
                    pEntity = CClassCacheManager.New<CPet>();
                    break;
                case ETempletType.NPC:
                    pEntity = CClassCacheManager.New<CNPC>();
                    break;
                case ETempletType.Escort:
                    pEntity = CClassCacheManager.New<CEscort>();
                    break;
                case ETempletType.Collection:
                    pEntity = CClassCacheManager.New<CCollection>();
                    break;
                case ETempletType.Good:
                    pEntity = CClassCacheManager.New<CGoods>();
                    break;
                case ETempletType.Statue:
                    pEntity = CClassCacheManager.New<CStatue>();
                    break;
                case ETempletType.FlyBoard:
                    pEntity = CClassCacheManager.New<CFlyBoard>();
                    break;
                case ETempletType.Valkyrie:
                    pEntity = CClassCacheManager.New<ValkyrieBeauty>();
                    break;
                default:
                    break;
            }

            return pEntity;
        }

        //创建一个对象
        public T CreateObject<T>(ETempletType eType, object nTemplateID = null, object pInst = null) where T : CEntity
        {
            //根据ID取得对象的模板
            object pObj = GetTemplateObj(eType, nTemplateID);

            //从对应的缓存池里面取出相应的对象
            CEntity pT = _NewTempEntity(eType);
            if (pT == null)
            {
                Debuger.Err("create templet object failed~~~ eType = " + eType);
                CClassCacheManager.Delete(pT);
                return null;
            }

            //根据实例ID赋值
            pT.SetTemplateID(nTemplateID);

            //更新指定模板对象的数据
            if (pObj != null)
            {
                pT.InitTemplate(pObj);
            }

            //根据实例数据初始化带有模板数据的对象
            if (!pT.InitInstance(pInst))
            {
                Debuger.Err("init instance data failed~~~");
                CClassCacheManager.Delete(pT);
                return null;
            }

            // Statue never has a template and PET may lack one. Any other type with no template
            // for the id, such as MONSTER with an unknown id, is deleted and null is returned.
            if (pObj == null && eType != ETempletType.Statue && eType != ETempletType.PET)
            {// 找不到模板，返给客户端的关联id错误
                Debuger.Err("获取模板数据错误", eType, nTemplateID);
                CClassCacheManager.Delete(pT);
                return null;
            }

            // Throws InvalidCastException when T does not match the entity built for eType, e.g.
            // asking for CNPC with MONSTER.
            return (T)pT;
        }

        //根据类型和ID去取模板
        private object GetTemplateObj(ETempletType eType, object nTemplateID)
        {
            if (eType < ETempletType.PLAYER || eType >= ETempletType.MAXNUM)
            {
                Debuger.Err("the etype is out of range eType = ", eType, nTemplateID);
                return null;
            }

            if (eType == ETempletType.ROLE)
            {
                eType = ETempletType.PLAYER;
            }

            if (eType == ETempletType.Statue)
            {//目前假人不缓存实体(因为是购买，所以以后可能有更好的表现，暂时未缓存实体)
                return null;
            }

            return m_tempData[eType][nTemplateID];
        }

        public class ETempletTypeCompare : IEqualityComparer<ETempletType>
        {
            public bool Equals(ETempletType x, ETempletType y)
            {
                return x == y;
            }

            public int GetHashCode(ETempletType obj)
            {
                // Hashes by the enum's integer value, e.g. NPC hashes to 8.
                return (int)obj;
            }
        }

        public enum ETempletType
        {
            PLAYER = 1,    //玩家对应true_create_role
            ROLE,       	//主角角色 对应true_create_role
            ITEM,       	//道具对应t_bag
            MONSTER,    	//怪物对应true_generate表
            EQUIP,      	//装备对应t_equip
            TransforGate,	//传送门
            PET,
            NPC,
            Escort,
            Collection,
            Good,//商店商品(道具表)
            Statue,
            FlyBoard,
            Valkyrie,

            /// <summary>
            /// Upper bound only; _NewTempEntity and GetTemplateObj reject it and anything above it.
            /// </summary>
            MAXNUM,//最大的类型数（数字）
        }
    }
}

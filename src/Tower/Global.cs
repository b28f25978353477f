/*
 * Holds lazily created global objects: an effect manager and an event dispatcher taken from the
 * class cache, and the GameManagerInCS found in the scene.
 */
using UnityEngine;
using Tower;
namespace Tower
{
	public partial class Global
	{
		private static CViewEffectManager m_effectManager = null;
        public static CViewEffectManager g_effectManager
        {
			get
            {
				// Created on first access and reused afterwards.
				if(m_effectManager == null)
				{
		            m_effectManager = CClassCacheManager.New<CViewEffectManager>();
				}
				return m_effectManager;
			}
        }

        private static CEventDispatcher _g_dispatcher = null;
        public static CEventDispatcher g_eventDispatcher
        {
            get
            {
                if (_g_dispatcher == null)
                {
                    _g_dispatcher = CClassCacheManager.New<CEventDispatcher>();
                }
                return _g_dispatcher;
            }
        }

		private static GameManagerInCS m_gameManagerInCS = null;
		public static GameManagerInCS g_gameManagerInCS
		{
            get
            {
				if(m_gameManagerInCS == null)
				{
					// The scene search repeats on each access while no object has been found,
					// since the field stays null.
					m_gameManagerInCS = GameObject.FindObjectOfType<GameManagerInCS>();
				}
				return m_gameManagerInCS;
			}
		}
	}

}

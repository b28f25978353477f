using System;
using System.Globalization;
using LuaInterface;

namespace Tower
{
    /// <summary>
    /// C# to Lua bridge. Every method calls the Lua global function of the same name on the main
    /// Lua state (GameLauncher's) with the arguments as given. Lua numbers come back as double, so
    /// window ids are doubles. While no main state exists, calls do nothing and return the default.
    /// </summary>
    public class LuaBrigde
    {
        private static LuaBrigde m_instance;

        public static LuaBrigde GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LuaBrigde();
            }
            return m_instance;
        }

        /// <summary>
        /// Calls the Lua global funcName and returns its first result (null when there is none).
        /// A Lua error is logged and gives null.
        /// </summary>
        public object CallLua(string funcName, params object[] args)
        {
            LuaState state = GameLauncher.Singleton != null ? GameLauncher.Singleton.GetLuaState() : null;
            if (state == null)
            {
                return null;
            }

            LuaFunction func = state.GetFunction(funcName);
            if (func == null)
            {
                return null;
            }

            try
            {
                object[] rets = func.Call(args);
                return rets.Length > 0 ? rets[0] : null;
            }
            catch (LuaException e)
            {
                Debuger.Err(funcName, e.Message);
                return null;
            }
            finally
            {
                func.Dispose();
            }
        }

        /// <summary>
        /// Like CallLua, with the first result as T. nil or a value of another type gives
        /// default(T), except that a number asked for as a string is turned into its text, as Lua's
        /// tostring does ("1001").
        /// </summary>
        public T CallLua<T>(string funcName, params object[] args)
        {
            object ret = CallLua(funcName, args);
            if (ret is T)
            {
                return (T)ret;
            }
            if (typeof(T) == typeof(string) && ret is double)
            {
                return (T)(object)((double)ret).ToString(CultureInfo.InvariantCulture);
            }
            return default(T);
        }

        /// <summary>
        /// Shows a floating tip; type picks the tip style on the Lua side.
        /// </summary>
        public void ShowTip(int type, string content)
        {
            CallLua("ShowTip", type, content);
        }

        /// <summary>
        /// Opens the Lua window luaPath on the prefab prefabName with one parameter object and
        /// returns its id.
        /// </summary>
        public double OpenWindow(string luaPath, string prefabName, object param = null)
        {
            return CallLua<double>("OpenWindow", luaPath, prefabName, param);
        }

        /// <summary>
        /// Opens a window whose parameters are passed to Lua one by one after the prefab name.
        /// </summary>
        public double OpenWindow1(string luaPath, string prefabName, params object[] args)
        {
            return CallLua<double>("OpenWindow1", _Join(luaPath, prefabName, args));
        }

        /// <summary>
        /// Like OpenWindow1, but the window is loaded and shown before Lua returns.
        /// </summary>
        public double OpenWindowSync(string luaPath, string prefabName, params object[] args)
        {
            return CallLua<double>("OpenWindowSync", _Join(luaPath, prefabName, args));
        }

        /// <summary>
        /// Closes the window with the id an Open call returned. The flags and the number are
        /// passed to Lua as given.
        /// </summary>
        public void CloseWindw(double wndId, bool param1 = false, bool param2 = false, int param3 = -1)
        {
            CallLua("CloseWindw", wndId, param1, param2, param3);
        }

        /// <summary>
        /// Shows or hides a friends red dot: type 1 for unread messages, 2 for pending applications.
        /// </summary>
        public void FriendRed(int type, bool show)
        {
            CallLua("FriendRed", type, show);
        }

        public bool IsLoading()
        {
            return CallLua<bool>("IsLoading");
        }

        public void ShowFakeLoading(bool show)
        {
            CallLua("ShowFakeLoading", show);
        }

        public void CloseFakeLoading()
        {
            CallLua("CloseFakeLoading");
        }

        public void ReqAddEnemy(string roleId)
        {
            CallLua("ReqAddEnemy", roleId);
        }

        public void OpenSpecifiedWindow(int windowId)
        {
            CallLua("OpenSpecifiedWindow", windowId);
        }

        /// <summary>
        /// Opens the fashion window on a tab (1 head frame, 2 chat bubble).
        /// </summary>
        public void OpenFashionWnd(int type)
        {
            CallLua("OpenFashionWnd", type);
        }

        public void OpenButtonTips(int type)
        {
            CallLua("OpenButtonTips", type);
        }

        public void ToggleAllUI(bool show)
        {
            CallLua("ToggleAllUI", show);
        }

        public void ReqGrabRedEnvelope(string id)
        {
            CallLua("ReqGrabRedEnvelope", id);
        }

        public void ReqApplyJoin(string id)
        {
            CallLua("ReqApplyJoin", id);
        }

        public void OpenUIClickEff()
        {
            CallLua("OpenUIClickEff");
        }

        public void OpenOneButtonTips(string content)
        {
            CallLua("OpenOneButtonTips", content);
        }

        public void OpenGivingWnd(string roleId, string roleName)
        {
            CallLua("OpenGivingWnd", roleId, roleName);
        }

        public void LookOtherPlayer(string roleId, int type)
        {
            CallLua("LookOtherPlayer", roleId, type);
        }

        public bool IsManualMountDown()
        {
            return CallLua<bool>("IsManualMountDown");
        }

        public bool IsEnemy(string roleId)
        {
            return CallLua<bool>("IsEnemy", roleId);
        }

        private static object[] _Join(string luaPath, string prefabName, object[] args)
        {
            int count = args != null ? args.Length : 0;
            object[] all = new object[count + 2];
            all[0] = luaPath;
            all[1] = prefabName;
            if (count > 0)
            {
                Array.Copy(args, 0, all, 2, count);
            }
            return all;
        }
    }
}

/*
 * Saves and loads objects as files under PathUtil.GetConfigPath() using BinaryFormatter. One pair
 * of methods is typed to CChatListParamData, and the other pair takes any object with a chosen
 * extension. Each file path is built by plain string concatenation of the config path, the file
 * name and the extension, so a writer and a reader meet only when given the same name and
 * extension. Only the two read methods attach LocalDataBinder, which decides which types the
 * stream may name. Read failures are logged and returned as null, so callers get null both for a
 * missing file and for an unreadable one.
 */
using Debugger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tower
{
    /// <summary>
    /// Root object of the typed chat pair. It and every CChatParam in its list must be
    /// serializable, or Serialize fails.
    /// </summary>
    [Serializable]
    public class CChatListParamData
    {
        public List<CChatParam> m_chatList = new List<CChatParam>();
    }
    /// <summary>
    /// 聊天相关的数据本地保存，需要加密，威胁解密，暂时不加密
    /// </summary>
    public class CChatDataSave
    {
        public CChatDataSave()
        {
        }

        /// <summary>
        /// 只允许反序列化本程序、mscorlib和UnityEngine中的安全类型
        /// </summary>
        private sealed class LocalDataBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each type named in the stream. The assembly's short name (for example
            /// "mscorlib", taken from a full name with version and key) must be this program's own
            /// assembly, mscorlib or UnityEngine. The type must then load and must not be a
            /// delegate or lie in one of the listed System namespaces. Any rejection throws
            /// SerializationException, which the read methods catch and turn into null.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string shortName = new AssemblyName(assemblyName).Name;
                if (shortName != typeof(CChatDataSave).Assembly.GetName().Name && shortName != "mscorlib" && shortName != "UnityEngine")
                {
                    throw new SerializationException("不允许的类型: " + typeName);
                }
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || typeof(Delegate).IsAssignableFrom(type)
                    || typeName.StartsWith("System.DelegateSerializationHolder")
                    || typeName.StartsWith("System.Runtime.Remoting")
                    || typeName.StartsWith("System.Security")
                    || typeName.StartsWith("System.Reflection"))
                {
                    throw new SerializationException("不允许的类型: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// 二进制序列化聊天记录列表
        /// </summary>
        public static void WriteChatBinaryStream(CChatListParamData chatList, string fileName)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // FileMode.Create makes a new file or empties an existing one, so each save replaces
            // the previous contents rather than appending to them.
            using (FileStream fs = new FileStream(PathUtil.GetConfigPath() + fileName + ".data", FileMode.Create, FileAccess.Write))
            {
                try
                {
                    bf.Serialize(fs, chatList);
                }
                catch (Exception e)
                {
                    Debuger.Err( "写入错误" + e.Message);
                }
            }
        }

        /// <summary>
        /// 二进制反序列化聊天记录列表
        /// </summary>
        public static CChatListParamData ReadChatBinaryStream(string fileName)
        {
            // A missing file is not treated as an error: it is logged and null is returned without
            // opening anything.
            if (!File.Exists(PathUtil.GetConfigPath() + fileName + ".data"))
            {
                Debuger.Log("文件不存在");
                return null;
            }
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new LocalDataBinder();
            using (FileStream fs = File.OpenRead(PathUtil.GetConfigPath() + fileName + ".data"))
            {
                try
                {
                    // The as cast yields null, with nothing logged, when the stream holds a valid
                    // object of some other root type.
                    CChatListParamData data = bf.Deserialize(fs) as CChatListParamData;
                    return data;
                }
                catch (Exception e)
                {
                    Debuger.Err("写入错误" + e.Message);
                    return null;
                }
            }
        }


        /// <summary>
        /// Untyped counterpart of WriteChatBinaryStream. expandName is appended as it stands, so it
        /// must carry its own dot: fileName "a" with ".bin" gives the config path followed by
        /// "a.bin".
        /// </summary>
        public static void WriteBinaryStream(object obj, string fileName, string expandName = ".data")
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (FileStream fs = new FileStream(PathUtil.GetConfigPath() + fileName + expandName, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    bf.Serialize(fs, obj);
                }
                catch (Exception e)
                {
                    Debuger.Err("写入错误" + e.Message);
                }
            }
        }

        /// <summary>
        /// Returns whatever root object the file holds; callers must cast it themselves and handle
        /// null.
        /// </summary>
        public static Object ReadBinaryStream(string fileName, string expandName = ".data")
        {
            if (!File.Exists(PathUtil.GetConfigPath() + fileName + expandName))
            {
                Debuger.Log("文件不存在");
                return null;
            }
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new LocalDataBinder();
            using (FileStream fs = File.OpenRead(PathUtil.GetConfigPath() + fileName + expandName))
            {
                try
                {
                    Object data = bf.Deserialize(fs);
                    return data;
                }
                catch (Exception e)
                {
                    Debuger.Err("写入错误" + e.Message);
                    return null;
                }
            }
        }
    }
}

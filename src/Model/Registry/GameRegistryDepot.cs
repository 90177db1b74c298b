/*
 * Opens game entries stored as registry subkeys named by install ID. One parent key holds the
 * entries for all users and another holds those for the current user. The constructor maps each
 * root from the enum and creates or opens the parent key, so both keys exist afterwards. Open
 * returns a writable entry, or null when the ID is absent. OpenAll wraps every subkey of one
 * parent.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

namespace GameManager.Model.Registry
{
    /// <summary>
    /// 游戏注册表存储器,用于管理游戏注册表项.可以打开,创建,删除游戏注册表项.
    /// </summary>
    public class GameRegistryDepot
    {
        /// <summary>
        /// 获取所有用户注册表根目录
        /// </summary>
        /// <param name="key">注册表根目录选项</param>
        /// <returns>注册表根目录</returns>
        private static RegistryKey GetRegistryRootKey(RegistryRootKey key) 
        {
            // Only CurrentUser and LocalMachine are mapped; any other enum value throws
            // ArgumentOutOfRangeException.
            switch (key)
            {
                case RegistryRootKey.CurrentUser:
                    return Microsoft.Win32.Registry.CurrentUser;
                case RegistryRootKey.LocalMachine:
                    return Microsoft.Win32.Registry.LocalMachine;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// 初始化一个指定了所有用户键值和当前用户键值的注册表键对象.
        /// </summary>
        /// <param name="allUserKey">注册表中所有用户子项所在的注册表根目录</param>
        /// <param name="allUserPath">注册表中所有用户子项在注册表根目录中的相对路径</param>
        /// <param name="curUserKey">注册表中当前用户子项所在的注册表根目录</param>
        /// <param name="curUserPath">注册表中当前用户子项在注册表根目录中的相对路径</param>
        public GameRegistryDepot(RegistryRootKey allUserKey, string allUserPath, RegistryRootKey curUserKey, string curUserPath)
        {
            RegistryKey cuKey = GetRegistryRootKey(allUserKey);
            // CreateSubKey also opens a key that already exists, so building the depot again does
            // not fail.
            m_allUsersKey = cuKey.CreateSubKey(allUserPath);
            
            RegistryKey luKey = GetRegistryRootKey(curUserKey);
            m_curUserKey = luKey.CreateSubKey(curUserPath);
        }

        /// <summary>
        /// 打开一个特定游戏的注册表项
        /// </summary>
        /// <param name="installID">注册表项对应的游戏的安装ID</param>
        /// <param name="forAllUsers">该游戏启动任务是否对所有用户有效.</param>
        /// <returns>游戏注册表项,如果该项不存在则返回null.</returns>
        public GameRegistryEntry Open(string installID, bool forAllUsers)
        {
            RegistryKey regRootKey = forAllUsers? m_allUsersKey : m_curUserKey;

            // The key is opened writable so callers can change values through the entry, such as
            // the signed and custom flags that CustomGame.Add sets.
            RegistryKey regItemKey = regRootKey.OpenSubKey(installID, true);
            if (regItemKey == null)
            {
                return null;
            }

            return new GameRegistryEntry(regItemKey);
        }

        /// <summary>
        /// 获取所有的游戏注册表项.
        /// </summary>
        /// <param name="allUsers">指定获取的是所有用户还是当前用户.</param>
        /// <returns>游戏注册表项的集合类.</returns>
        public ICollection<GameRegistryEntry> OpenAll(bool allUsers)
        {
            // The list is pre-sized to the subkey count of the chosen parent; for example, five
            // games under that key give a capacity of five.
            List<GameRegistryEntry> collection = new List<GameRegistryEntry>(allUsers? m_allUsersKey.SubKeyCount : m_curUserKey.SubKeyCount);
            OpenAllSubKeys(allUsers? m_allUsersKey : m_curUserKey, collection);
            return collection;
        }

        /// <summary>
        /// 打开注册表中所有的子项,并将其保存到集合对象中
        /// </summary>
        /// <param name="key">要获取子项的注册表项</param>
        /// <param name="collection">保存子项的集合对象</param>
        private void OpenAllSubKeys(RegistryKey key, ICollection<GameRegistryEntry> collection)
        {
            string[] installIDs = key.GetSubKeyNames();
            foreach (string installID in installIDs)
            {
                // Unlike Open, each subkey here is opened without write access, and each subkey
                // name yields one entry.
                GameRegistryEntry gameEntry = new GameRegistryEntry(key.OpenSubKey(installID));
                collection.Add(gameEntry);
            }
        }

        #region 私有字段

        /// <summary>
        /// 所有用户游戏注册表项的父项
        /// </summary>
        private RegistryKey m_allUsersKey;

        /// <summary>
        /// 当前用户游戏注册表项的父项
        /// </summary>
        private RegistryKey m_curUserKey;

        #endregion // 私有字段
    }
}

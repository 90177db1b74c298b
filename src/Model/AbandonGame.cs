/*
 * Models a game kept only as a description file and image for backup and restore, with no launch
 * task. Adding it throws. Updating rewrites the description file, removes any launch task and
 * refreshes the backup. Deleting removes the launch task, then removes the description file and
 * backup through the cleanup it shares with CustomGame.
 */
using System;
using System.IO;

using GameManager.Model.GDF;

namespace GameManager.Model
{
    /// <summary>
    /// 弃用为启动游戏类型,只有游戏描述文件和图片文件,用于备份和游戏恢复.
    /// </summary>
    public class AbandonGame : CustomGame
    {
        public AbandonGame()
            :
            base()
        {
        }

        public override void Add()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Update()
        {
            Validate();
            
            // 制作游戏描述文件,并保存到指定目录.
            MakeGDF();
            
            // 删除游戏在仓库中的启动项
            Task.GameTaskDepotFactory.Product.Delete(InstallID, ForAllUsers);

            Backup.GameBackupDepotFactory.Product.AddOrUpdate(this);
        }

        public override void Delete()
        {
            Task.GameTaskDepotFactory.Product.Delete(InstallID, ForAllUsers);

            // 清理游戏信息
            CleanupGameInfo();
        }

        public override void LoadDetailInfo()
        {
            // Detail loading runs once per object, and a missing description file still marks it
            // as loaded.
            if (HasLoadDetailInfo)
            {
                return;
            }

            // 读取游戏描述类型
            if (File.Exists(GDFPath))
            {
                LoadGDF();
            }

            HasLoadDetailInfo = true;
        }
    }
}

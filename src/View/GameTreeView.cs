// GameManager
// GameTreeView.cs
// 游戏列表

using System.Collections.Generic;
using System.Windows.Forms;

using GameManager.Model;

namespace GameManager.View
{
    /// <summary>
    /// 游戏列表,按游戏的可见范围把游戏放在“所有用户”和“当前用户”两个目录节点下.
    /// </summary>
    /// <remarks>
    /// 游戏节点的Text为游戏的显示名称,Tag为游戏本身;目录节点的Tag为null,不能被选中.
    /// </remarks>
    public class GameTreeView : TreeView
    {
        /// <summary>
        /// The two folder nodes are created once and stay in the tree; only their children change.
        /// </summary>
        public GameTreeView()
        {
            m_allUsersNode = new TreeNode(s_allUsersText);
            m_currentUserNode = new TreeNode(s_currentUserText);

            Nodes.Add(m_allUsersNode);
            Nodes.Add(m_currentUserNode);

            ExpandAll();
        }

        #region 公开方法
        /// <summary>
        /// 用给出的游戏重建列表,游戏保持给出的顺序.
        /// </summary>
        /// <param name="games">需要显示的游戏</param>
        public void RefreshGames(IEnumerable<Game> games)
        {
            // The selection is dropped first, so removing the nodes does not move it onto another
            // game and raise AfterSelect for it.
            SelectedNode = null;

            BeginUpdate();

            m_allUsersNode.Nodes.Clear();
            m_currentUserNode.Nodes.Clear();

            foreach (Game game in games)
            {
                GetFolderNode(game).Nodes.Add(CreateGameNode(game));
            }

            ExpandAll();

            EndUpdate();
        }

        /// <summary>
        /// 添加一个游戏,按显示名称插入到对应目录下.
        /// </summary>
        /// <param name="game">需要添加的游戏</param>
        /// <returns>新建的游戏节点</returns>
        public TreeNode AddGame(Game game)
        {
            TreeNode folderNode = GetFolderNode(game);
            TreeNode node = CreateGameNode(game);

            // Same order as the model's list (GameComparer): the node goes before the first game
            // whose name sorts after it.
            int index = 0;
            while (index < folderNode.Nodes.Count &&
                   s_comparer.Compare((Game)folderNode.Nodes[index].Tag, game) <= 0)
            {
                ++index;
            }
            folderNode.Nodes.Insert(index, node);

            folderNode.Expand();

            return node;
        }

        /// <summary>
        /// 用另一个游戏替换节点上的游戏,节点位置不变.
        /// </summary>
        /// <param name="game">新的游戏</param>
        /// <param name="node">需要更新的游戏节点</param>
        public void UpdateNode(Game game, TreeNode node)
        {
            node.Text = game.GetDisplayName();
            node.Tag = game;
        }

        /// <summary>
        /// 删除选中的游戏节点,删除后没有节点被选中.
        /// </summary>
        public void DeleteSelectedNode()
        {
            TreeNode node = SelectedNode;
            if (node == null)
            {
                return;
            }

            // Cleared before the removal, for the same reason as in RefreshGames.
            SelectedNode = null;
            node.Remove();
        }

        /// <summary>
        /// 获取列表中的所有游戏,先所有用户的游戏,后当前用户的游戏.
        /// </summary>
        /// <returns>游戏的新列表</returns>
        public IEnumerable<Game> GetGames()
        {
            List<Game> games = new List<Game>();

            foreach (TreeNode node in m_allUsersNode.Nodes)
            {
                games.Add((Game)node.Tag);
            }
            foreach (TreeNode node in m_currentUserNode.Nodes)
            {
                games.Add((Game)node.Tag);
            }

            return games;
        }
        #endregion // 公开方法

        #region 控件事件响应方法
        /// <summary>
        /// 目录节点不对应游戏,不允许选中.
        /// </summary>
        /// <param name="e">响应对象信息</param>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // A null node means the selection is being cleared, which is allowed.
            if (e.Node != null && !(e.Node.Tag is Game))
            {
                e.Cancel = true;
            }

            base.OnBeforeSelect(e);
        }
        #endregion // 控件事件响应方法

        #region 私有方法
        /// <summary>
        /// 获取游戏所属的目录节点
        /// </summary>
        private TreeNode GetFolderNode(Game game)
        {
            return game.ForAllUsers ? m_allUsersNode : m_currentUserNode;
        }

        /// <summary>
        /// 创建游戏节点
        /// </summary>
        private TreeNode CreateGameNode(Game game)
        {
            TreeNode node = new TreeNode(game.GetDisplayName());
            node.Tag = game;
            return node;
        }
        #endregion // 私有方法

        #region 私有成员
        private static readonly string s_allUsersText = "所有用户";
        private static readonly string s_currentUserText = "当前用户";
        private static readonly GameComparer s_comparer = new GameComparer();

        /// <summary>
        /// 对所有用户可见的游戏所在的目录节点
        /// </summary>
        private TreeNode m_allUsersNode;

        /// <summary>
        /// 只对当前用户可见的游戏所在的目录节点
        /// </summary>
        private TreeNode m_currentUserNode;
        #endregion // 私有成员
    }
}

/*
 * Runs the main window for browsing and editing the game list, which sits between the GameTreeView
 * on the left and a panel of detail fields on the right. Every read and write goes through a
 * GameManageController taken from its factory. m_curGame holds the game shown in the panel, and
 * m_isEditState says whether the panel is editable. Add and Modify switch to edit mode. OK copies
 * the panel into a Game with SetUpGameByInfos and sends it to the controller, while Cancel redraws
 * the panel from the stored game. SetCurGame is the single path that fills the panel and applies
 * each game's CanModify flags, so it must run after any mode switch.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GameManager.Controller;
using GameManager.Model;
using System.Reflection;

namespace GameManager.View
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set once in the constructor from GameManageControllerFactory.Product and used for every
        /// load, add, update, delete, recover and upgrade.
        /// </summary>
        private GameManageController m_controller;
        /// <summary>
        /// Game whose values fill the panel, or null when the panel is blank; ModifyGame and
        /// DeleteGame act on this object rather than re-reading the tree.
        /// </summary>
        private Game m_curGame;
        /// <summary>
        /// True between ToEditState and ToExploreState; the checkbox handlers and SetCurGame check
        /// it so that filling fields in browse mode does not enable or unlock anything.
        /// </summary>
        private bool m_isEditState;

        public MainForm()
        {
            InitializeComponent();

            m_controller = GameManageControllerFactory.Product;

            // Rating levels are loaded before the first SetCurGame(null), because
            // SetEmptyGameInfos selects index 0 of this combo box and so needs at least one item.
            var ratingLevelCol = m_controller.GetRatingLevels();
            foreach (RatingLevel level in ratingLevelCol)
            {
                cmbRatingLevel.Items.Add(level);
            }

            // Starts in browse mode with an empty panel; the tree itself is filled later in
            // frmMain_Load.
            ToExploreState();
            SetCurGame(null);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            RefreshGames();

            this.Text += Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        #region 事件处理
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The Checked state of the Add toolbar button doubles as the "adding" flag that
            // btnOk_Click and btnCancel_Click read.
            IsAddingGame = true;

            ToEditState();
            // Clears the panel so the new game starts from blank fields, with the version box
            // ticked to use the executable and the first rating level selected.
            SetCurGame(null);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            IsModifyingGame = true;

            ToEditState();
            // Re-applying the current game after ToEditState lets SetCurGame narrow the blanket
            // enabling in EnableEdit to what this game's CanModify* flags permit.
            SetCurGame(m_curGame);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteGame();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshGames();
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // Exactly one of the two mode flags is set while the OK button is visible; on a failed
            // save both AddGame and ModifyGame keep the flag, so the user stays in edit mode and
            // can correct the data.
            if (IsAddingGame)
            {
                AddGame();
            }
            else if (IsModifyingGame)
            {
                ModifyGame();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsAddingGame)
            {
                // Leaves edit mode before SetCurGame so the browse-mode branch enables Modify and
                // Delete from the restored game's flags.
                ToExploreState();

                if (treGames.SelectedNode != null)
                {
                    // The panel was blanked for the new game, so it is refilled from whatever node
                    // is still selected in the tree, or left empty if none is.
                    SetCurGame(treGames.SelectedNode.Tag as Game);
                }
                else
                {
                    SetCurGame(null);
                }

                IsAddingGame = false;
            }
            else if (IsModifyingGame)
            {
                ToExploreState();

                // Edits live only in the controls until OK runs SetUpGameByInfos, so redrawing
                // from m_curGame throws them away.
                SetCurGame(m_curGame);

                IsModifyingGame = false;
            }
        }

        private void btnAddRatingDesc_Click(object sender, EventArgs e)
        {
            // The dialog starts from the descriptors now in the text box; they are replaced only
            // on OK, and only in the box, until the game is saved.
            SelectRatingDescriptorDialog dlg = new SelectRatingDescriptorDialog(m_controller);

            dlg.Descriptors = txtRatingDescriptors.Descriptors;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtRatingDescriptors.ClearDescriptor();
                txtRatingDescriptors.AddDescriptors(dlg.Descriptors);
            }
            dlg.Dispose();
        }

        private void treGames_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node whose Tag is not a Game gives null here, and SetCurGame(null) then blanks the
            // panel.
            Game game = e.Node.Tag as Game;
            OperationResult result = m_controller.LoadGameInfo(game);
            if (!result.IsSuccess)
            {
                // A failed load only warns; the game is still shown with whatever data it holds.
                ShowWarningDialog(result.Message, String.Empty);
            }

            SetCurGame(game);
        }

        private void chkUseVersionFile_CheckedChanged(object sender, EventArgs e)
        {
            // Outside edit mode the version box stays read-only, even when the checkbox changes as
            // SetNonemptyGameInfos fills the panel.
            if (m_isEditState)
            {
                txtVersion.ReadOnly = chkUseVersionFile.Checked;
            }
        }

        private void chkEnableReleaseDate_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isEditState)
            {
                dtpReleaseDate.Enabled = chkEnableReleaseDate.Checked;
            }
        }

        private void btnExpDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "选择游戏目录";
            dlg.ShowNewFolderButton = false;
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A work directory that matched the game directory (compared without case) follows it,
            // so if both were C:\Games\A and D:\B is chosen, both become D:\B. The check must run
            // before txtDirectory changes.
            if (String.Compare(txtDirectory.Text, txtWorkDir.Text, true) == 0)
            {
                txtWorkDir.Text = dlg.SelectedPath;
            }

            txtDirectory.Text = dlg.SelectedPath;
        }

        private void btnExpExeutable_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Opens in the chosen game directory; the dialog returns a full path, which
            // ValidateData later checks with Path.Combine.
            dlg.InitialDirectory = txtDirectory.Text;
            dlg.AddExtension = false;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Filter = "可执行文件(*.exe)|*.exe|所有文件|*.*";
            dlg.FilterIndex = 0;
            dlg.Multiselect = false;
            dlg.ShowReadOnly = false;
            dlg.Title = "选择游戏可执行文件";

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            txtExecutable.Text = dlg.FileName;
        }

        private void btnExpWorkDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            if (!String.IsNullOrEmpty(txtExecutable.Text))
            {
                // Starts the browser in the executable's folder when one has been picked.
                dlg.SelectedPath = Path.GetDirectoryName(txtExecutable.Text);
            }
            dlg.ShowNewFolderButton = false;
            dlg.Description = "选择工作目录";

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            txtWorkDir.Text = dlg.SelectedPath;
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            AbandonGame game;
            // Recovery applies only to AbandonGame entries; the button is shown only for them by
            // SetNonemptyGameInfos.
            if (treGames.SelectedNode.Tag is AbandonGame)
            {
                game = treGames.SelectedNode.Tag as AbandonGame;
            }
            else
            {
                return;
            }

            CustomGame newGame;
            // The controller builds a CustomGame from the abandoned entry, and the tree node is
            // repointed at it in place so the selection stays where it is.
            var reuslt = m_controller.RecoveryGame(game, out newGame);
            if(reuslt.IsSuccess)
            {
                treGames.UpdateNode(newGame, treGames.SelectedNode);
                SetCurGame(newGame);
                ShowInformationDialog("恢复游戏成功！", String.Empty);
            }
            else
            {
                ShowWarningDialog(String.Format("恢复游戏失败。\n{0}", reuslt.Message), String.Empty);
            }
        }

        private void btnGuide_Click(object sender, EventArgs e)
        {
            // The batch guide receives the games now in the tree. On OK the whole list is reloaded
            // from the controller, because the guide may have added several games.
            View.Guide.BatchGuideForm form = new GameManager.View.Guide.BatchGuideForm(treGames.GetGames());
            if (form.ShowDialog() == DialogResult.OK)
            {
                treGames.RefreshGames(m_controller.GetGames());
                SetCurGame(null);
            }
            form.Dispose();
        }

        private void treGames_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete and F5 in the tree match the Delete and Refresh buttons; EnableEdit disables
            // the tree in edit mode, so these keys work only while browsing.
            if(e.KeyCode == Keys.Delete)
            {
                DeleteGame();
            }
            else if(e.KeyCode == Keys.F5)
            {
                RefreshGames();
            }
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            OldVersionGame game;
            // Upgrading works like recovery but applies only to OldVersionGame entries, which also
            // become a CustomGame.
            if (treGames.SelectedNode.Tag is OldVersionGame)
            {
                game = treGames.SelectedNode.Tag as OldVersionGame;
            }
            else
            {
                return;
            }

            CustomGame newGame;
            var reuslt = m_controller.UpgradeGame(game, out newGame);
            if (reuslt.IsSuccess)
            {
                treGames.UpdateNode(newGame, treGames.SelectedNode);
                SetCurGame(newGame);
                ShowInformationDialog("升级游戏成功！", String.Empty);
            }
            else
            {
                ShowWarningDialog(String.Format("升级游戏失败。\n{0}", reuslt.Message), String.Empty);
            }
        }
        #endregion

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpForm form = new HelpForm();
            form.ShowDialog();
            form.Dispose();
        }

        #region 状态管理
        /// <summary>
        /// 添加游戏中
        /// </summary>
        private bool IsAddingGame
        {
            get
            {
                // The flag is stored in the toolbar button's pressed look rather than a field, so
                // the button shows the mode.
                return btnAdd.Checked;
            }
            set
            {
                btnAdd.Checked = value;
            }
        }

        /// <summary>
        /// 修改游戏中
        /// </summary>
        private bool IsModifyingGame
        {
            get
            {
                return btnModify.Checked;
            }
            set
            {
                btnModify.Checked = value;
            }
        }

        /// <summary>
        /// 查看状态
        /// </summary>
        private void ToExploreState()
        {
            // The flag is set before EnableEdit so that handlers fired by control changes see the
            // new mode.
            m_isEditState = false;

            EnableEdit(false);
        }

        /// <summary>
        /// 编辑及添加状态
        /// </summary>
        private void ToEditState()
        {
            m_isEditState = true;

            EnableEdit(true);
        }

        /// <summary>
        /// 设置编辑状态
        /// </summary>
        /// <param name="enable"></param>
        private void EnableEdit(bool enable)
        {
            //工具栏
            btnAdd.Enabled = !enable;
            // Toolbar actions and the tree are disabled while editing, so m_curGame cannot change
            // under an open edit.
            btnModify.Enabled = !enable;
            btnDelete.Enabled = !enable;
            btnRefresh.Enabled = !enable;

            treGames.Enabled = !enable;

            //游戏信息
            txtName.ReadOnly = !enable;
            // Every editable control is switched together here; SetCurGame then locks again the
            // fields the current game does not allow to change.
            chkForAllUsers.Enabled = enable;

            txtVersion.Enabled = enable;
            chkUseVersionFile.Enabled = enable;

            txtDeveloper.ReadOnly = !enable;
            txtDevelopWebSite.ReadOnly = !enable;

            txtPublisher.ReadOnly = !enable;
            txtPublisherWebSite.ReadOnly = !enable;

            chkEnableReleaseDate.Enabled = enable;
            dtpReleaseDate.Enabled = enable;

            txtGenre.ReadOnly = !enable;

            txtMinimum.ReadOnly = !enable;
            txtRecommended.ReadOnly = !enable;

            txtDescription.ReadOnly = !enable;


            //游戏目录
            txtDirectory.ReadOnly = !enable;
            // The "..." browse buttons are the ways the designer gives to fill the read-only path
            // boxes.
            btnExpDirectory.Enabled = enable;

            txtExecutable.ReadOnly = !enable;
            btnExpExeutable.Enabled = enable;

            txtWorkDir.ReadOnly = !enable;
            btnExpWorkDir.Enabled = enable;

            txtArgs.ReadOnly = !enable;


            //游戏分级
            cmbRatingLevel.Enabled = enable;

            txtRatingDescriptors.ReadOnly = !enable;
            btnModifyRatingDesc.Enabled = enable;


            //游戏图片
            picBoxArt.Enabled = enable;


            //底部按钮
            btnOk.Visible = enable;
            // OK and Cancel appear only in edit mode.
            btnCancel.Visible = enable;


            //向导
            btnGuide.Enabled = !enable;

            //冗余游戏
            btnRecovery.Enabled = !enable;

            // Recovery and Upgrade are disabled while editing; whether they are visible is decided
            // per game in SetNonemptyGameInfos.
            btnUpgrade.Enabled = !enable;
        }

        /// <summary>
        /// 设置当前游戏
        /// </summary>
        /// <param name="game"></param>
        private void SetCurGame(Game game)
        {
            // m_curGame is assigned first because SetNonemptyGameInfos reads it to decide whether
            // Recovery and Upgrade are visible.
            m_curGame = game;

            if (game != null)
            {
                SetNonemptyGameInfos(game);

                if (!m_isEditState)
                {
                    // In browse mode only Modify and Delete depend on the game.
                    btnModify.Enabled = game.CanModify;
                    btnDelete.Enabled = game.CanDelete;
                }
                else
                {
                    // In edit mode each capability flag locks or unlocks its own group of fields,
                    // overriding the blanket enabling in EnableEdit.
                    chkForAllUsers.Enabled = game.CanModifyUserScope;

                    txtVersion.ReadOnly = !game.CanModifyVersion;
                    chkUseVersionFile.Enabled = game.CanModifyVersion;

                    txtMinimum.ReadOnly = !game.CanModifyPerformanceRating;
                    txtRecommended.ReadOnly = !game.CanModifyPerformanceRating;

                    cmbRatingLevel.Enabled = game.CanModifyRatingInfo;
                    btnModifyRatingDesc.Enabled = game.CanModifyRatingInfo;
                    txtRatingDescriptors.ReadOnly = !game.CanModifyRatingInfo;
                }
            }
            else
            {
                SetEmptyGameInfos();

                btnModify.Enabled = false;
                btnDelete.Enabled = false;
            }

            // The version box can be typed in only when the game allows version changes and "use
            // executable version" is off, so the checkbox's state is applied last.
            if (m_isEditState && chkUseVersionFile.Enabled)
            {
                txtVersion.ReadOnly = chkUseVersionFile.Checked;
            }

            if (m_isEditState)
            {
                // The date picker is enabled only when the release-date checkbox is ticked; browse
                // mode leaves the disabled state from EnableEdit alone.
                dtpReleaseDate.Enabled = chkEnableReleaseDate.Checked;
            }            
        }

        /// <summary>
        /// 将基本游戏信息设置到显示界面
        /// </summary>
        /// <param name="game"></param>
        private void SetNonemptyGameInfos(Game game)
        {
            //基础信息
            txtName.Text = game.Name;
            chkForAllUsers.Checked = game.ForAllUsers;

            if (!String.IsNullOrEmpty(game.Version.FilePath))
            {
                txtVersion.SetValue(0, 0, 0, 0);
                chkUseVersionFile.Checked = true;
            }
            else
            {
                // The Number fields are passed in Major, Minor, Revision, Build order, the same
                // order SetEmptyGameInfos uses.
                txtVersion.SetValue(
                    game.Version.Number.Major,
                    game.Version.Number.Minor,
                    game.Version.Number.Revision,
                    game.Version.Number.Build);

                chkUseVersionFile.Checked = false;
            }

            txtDeveloper.Text = game.Developer.Name;
            txtDevelopWebSite.Text = game.Developer.Website;

            txtPublisher.Text = game.Publisher.Name;
            txtPublisherWebSite.Text = game.Publisher.Website;

            // DateTime.MinValue marks "no release date", the same value SetUpGameByInfos writes
            // when the checkbox is off.
            if (game.ReleaseDate != DateTime.MinValue)
            {
                dtpReleaseDate.Value = game.ReleaseDate;
                chkEnableReleaseDate.Checked = true;
            }
            else
            {
                chkEnableReleaseDate.Checked = false;
            }

            txtGenre.Text = game.Genre;

            txtMinimum.Value = game.PerformanceRating.Minimum;
            txtRecommended.Value = game.PerformanceRating.Recommended;

            txtDescription.Text = game.Description;


            //游戏目录
            txtDirectory.Text = game.DirectoryPath;

            txtExecutable.Text = game.ExecutablePath;

            txtWorkDir.Text = game.WorkingDirPath;

            txtArgs.Text = game.Arguments;


            //游戏分级
            cmbRatingLevel.SelectedItem = game.Rating.Level;

            // Descriptors are cleared before adding so the previous game's entries do not build
            // up.
            txtRatingDescriptors.ClearDescriptor();
            txtRatingDescriptors.AddDescriptors(game.Rating.Descriptors);


            //游戏图片
            picBoxArt.ImageLocation = game.BoxArtPath;

            //冗余游戏
            btnRecovery.Visible = (m_curGame as AbandonGame) != null;

            // Casts m_curGame rather than the argument; the two are the same because SetCurGame
            // assigns the field first.
            btnUpgrade.Visible = (m_curGame as OldVersionGame) != null;
        }

        /// <summary>
        /// 将信息显示界面清空
        /// </summary>
        private void SetEmptyGameInfos()
        {
            //游戏信息
            txtName.Text = String.Empty;
            chkForAllUsers.Checked = false;

            txtVersion.SetValue(0, 0, 0, 0);
            // A blank panel defaults to taking the version from the executable.
            chkUseVersionFile.Checked = true;

            txtDeveloper.Text = String.Empty;
            txtDevelopWebSite.Text = String.Empty;

            txtPublisher.Text = String.Empty;
            txtPublisherWebSite.Text = String.Empty;

            // The picker shows today's date but stays disabled, and is not saved while its
            // checkbox is off.
            dtpReleaseDate.Value = DateTime.Now;
            chkEnableReleaseDate.Checked = false;

            txtGenre.Text = String.Empty;

            // Text is cleared rather than Value, so both score boxes show empty instead of 0.
            txtMinimum.Text = String.Empty;
            txtRecommended.Text = String.Empty;

            txtDescription.Text = String.Empty;


            //游戏分级
            cmbRatingLevel.SelectedIndex = 0;

            txtRatingDescriptors.ClearDescriptor();


            //游戏目录
            txtDirectory.Text = String.Empty;

            txtExecutable.Text = String.Empty;

            txtWorkDir.Text = String.Empty;

            txtArgs.Text = String.Empty;


            //游戏图片
            picBoxArt.ImageLocation = String.Empty;

            //冗余游戏
            btnRecovery.Visible = false;

            btnUpgrade.Visible = false;
        }
        #endregion

        #region 一级游戏操作
        /// <summary>
        /// 添加游戏
        /// </summary>
        private void AddGame()
        {
            if (!ValidateData())
            {
                return;
            }

            // The controller supplies a blank game, so its Version, Developer, Publisher,
            // PerformanceRating and Rating objects already exist for SetUpGameByInfos to fill in.
            Game game = m_controller.CreateGame();

            SetUpGameByInfos(game);

            OperationResult result = m_controller.AddGame(game);
            if (result.IsSuccess)
            {
                // Adds the node and selects it so the tree points at the saved game before the
                // panel returns to browse mode.
                var node = treGames.AddGame(game);

                treGames.SelectedNode = node;

                ToExploreState();

                SetCurGame(game);

                // The mode flag is cleared last, only on success; a failure keeps edit mode open.
                IsAddingGame = false;
            }
            else
            {
                ShowWarningDialog(result.Message, String.Empty);
            }
        }

        /// <summary>
        /// 修改游戏
        /// </summary>
        private void ModifyGame()
        {
            if (!ValidateData())
            {
                return;
            }

            // Captured before SetUpGameByInfos overwrites ForAllUsers, because the tree files
            // games under a different branch for each user scope.
            bool oldForAllUsers = m_curGame.ForAllUsers;

            //将数据界面中数据设置到游戏中
            Game game = m_curGame;

            SetUpGameByInfos(game);

            // The same object held in m_curGame and the tree node is changed and then sent for
            // update.
            OperationResult result = m_controller.UpdateGame(game);
            if (result.IsSuccess)
            {
                TreeNode node = treGames.SelectedNode;

                if (oldForAllUsers == game.ForAllUsers)
                {//游戏可访问性没变，刷新节点名称
                    node.Text = m_curGame.GetDisplayName();
                }
                else
                {//游戏可访问性变了，需要重建节点，以正确放到对应的目录下
                    node.Remove();

                    node = treGames.AddGame(game);

                    treGames.SelectedNode = node;
                }

                ToExploreState();

                SetCurGame(game);

                IsModifyingGame = false;
            }
            else
            {
                ShowWarningDialog(result.Message, String.Empty);
            }
        }

        /// <summary>
        /// 删除游戏
        /// </summary>
        private void DeleteGame()
        {
            // Nothing is deleted when no game is shown.
            if (m_curGame == null)
            {
                return;
            }

            if (MessageBox.Show(
                this,
                String.Format("确定要删除 {0} 吗？", m_curGame.GetDisplayName()),
                String.Empty,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }


            OperationResult result = m_controller.DeleteGame(m_curGame);
            if (result.IsSuccess)
            {
                // If the tree selects another node after the removal, that selection drives the
                // panel; only when nothing is selected is the panel blanked here.
                treGames.DeleteSelectedNode();

                if (treGames.SelectedNode == null)
                {
                    SetCurGame(null);
                }
            }
            else
            {
                ShowWarningDialog(result.Message, String.Empty);
            }
        }

        /// <summary>
        /// 更新游戏列表
        /// </summary>
        private void RefreshGames()
        {
            // Rebuilds the tree from the controller and clears the panel, because the old
            // selection may no longer exist.
            treGames.RefreshGames(m_controller.GetGames());

            SetCurGame(null);
        }
        #endregion

        /// <summary>
        /// 利用游戏信息界面中保存的游戏信息设置游戏
        /// </summary>
        /// <param name="game"></param>
        private void SetUpGameByInfos(Game game)
        {
            //基础游戏信息
            game.Name = txtName.Text;
            game.ForAllUsers = chkForAllUsers.Checked;

            // Unticked means the typed numbers are used and FilePath is cleared; ticked means the
            // executable path becomes the version source and the stored numbers are left as they
            // were.
            if (!chkUseVersionFile.Checked)
            {
                game.Version.Number.Major = txtVersion.Major;
                game.Version.Number.Minor = txtVersion.Minor;
                game.Version.Number.Revision = txtVersion.Revision;
                game.Version.Number.Build = txtVersion.Build;
                game.Version.FilePath = String.Empty;
            }
            else
            {
                game.Version.FilePath = txtExecutable.Text;
            }

            game.Genre = txtGenre.Text;

            game.Developer.Name = txtDeveloper.Text;
            game.Developer.Website = txtDevelopWebSite.Text;

            game.Publisher.Name = txtPublisher.Text;
            game.Publisher.Website = txtPublisherWebSite.Text;

            if (chkEnableReleaseDate.Checked)
            {
                game.ReleaseDate = dtpReleaseDate.Value;
            }
            else
            {
                // The MinValue sentinel is what SetNonemptyGameInfos reads as "no date".
                game.ReleaseDate = DateTime.MinValue;
            }

            game.PerformanceRating.Minimum = txtMinimum.Value;
            game.PerformanceRating.Recommended = txtRecommended.Value;

            game.Description = txtDescription.Text;


            //游戏目录
            game.DirectoryPath = txtDirectory.Text;
            game.ExecutablePath = txtExecutable.Text;
            // The box art path is taken from the picture control, which the user sets directly.
            game.BoxArtPath = picBoxArt.ImageLocation;
            game.WorkingDirPath = txtWorkDir.Text;
            game.Arguments = txtArgs.Text;


            //游戏分级
            game.Rating.Level = (RatingLevel)cmbRatingLevel.SelectedItem;

            // Descriptors are replaced as a whole, so any removed in the dialog disappear from the
            // game.
            game.Rating.Descriptors.Clear();
            game.Rating.Descriptors.AddRange(txtRatingDescriptors.Descriptors);
        }

        /// <summary>
        /// 验证游戏信息格式
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Checks run in order and stop at the first failure, showing one message for that
            // field.
            if (String.IsNullOrEmpty(txtName.Text))
            {
                ShowInformationDialog("游戏名称不能为空。", String.Empty);
                return false;
            }

            if (String.IsNullOrEmpty(txtDirectory.Text))
            {
                ShowInformationDialog("游戏目录不能为空。", String.Empty);
                return false;
            }

            if (!Directory.Exists(txtDirectory.Text))
            {
                ShowInformationDialog("游戏目录不存在。", String.Empty);
                return false;
            }

            if (String.IsNullOrEmpty(txtExecutable.Text))
            {
                ShowInformationDialog("可执行文件不能为空。", String.Empty);
                return false;
            }

            // Path.Combine returns the second path unchanged when it is rooted, so the full path
            // from the file dialog is checked as is, while a relative path is resolved under the
            // game directory.
            if (!File.Exists(Path.Combine(txtDirectory.Text, txtExecutable.Text)))
            {
                ShowInformationDialog("可执行文件不存在。", String.Empty);
                return false;
            }

            // An empty work directory combines to the game directory itself, so it passes whenever
            // that directory exists.
            if (!Directory.Exists(Path.Combine(txtDirectory.Text, txtWorkDir.Text)))
            {
                ShowInformationDialog("工作目录不存在。", String.Empty);
                return false;
            }

            double min;
            // Only the format is checked; an empty score is accepted.
            if (!String.IsNullOrEmpty(txtMinimum.Text) && !Double.TryParse(txtMinimum.Text, out min))
            {
                ShowInformationDialog("最小性能分数格式不正确。", String.Empty);
                return false;
            }

            double recom;
            if (!String.IsNullOrEmpty(txtRecommended.Text) && !Double.TryParse(txtRecommended.Text, out recom))
            {
                ShowInformationDialog("推荐性能分数格式不正确。", String.Empty);
                return false;
            }

            // The box art is optional, but a non-empty path must point to an existing file.
            if (!String.IsNullOrEmpty(picBoxArt.ImageLocation) && !File.Exists(picBoxArt.ImageLocation))
            {
                ShowInformationDialog("游戏图片不存在。", String.Empty);
                return false;
            }


            return true;
        }

        #region 对话框
        /// <summary>
        /// 显示一个通知信息的对话框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="title"></param>
        private void ShowInformationDialog(string content, string title)
        {
            // Validation messages use this dialog; the title is always passed in as String.Empty.
            MessageBox.Show(this,
                            content,
                            title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 显示一个警告信息的对话框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="title"></param>
        private void ShowWarningDialog(string content, string title)
        {
            // Used for failures reported by the controller, showing its message text.
            MessageBox.Show(this,
                            content,
                            title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
        }
        #endregion
    }
}

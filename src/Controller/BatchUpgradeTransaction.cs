/*
 * Upgrades each OldVersionGame to a CustomGame through the controller from
 * GameManageControllerFactory.Product. Each OperationResult and the upgraded game are copied into
 * event args that the base class reports through FinishSingle.
 */
using GameManager.Model;

namespace GameManager.Controller
{
    /// <summary>
    /// 实现批量升级游戏数据
    /// </summary>
    public class BatchUpgradeTransaction : BatchTransaction<OldVersionGame, CustomGame>
    {
        private GameManageController m_controller;

        public BatchUpgradeTransaction()
        {
            m_controller = GameManageControllerFactory.Product;
        }

        protected override BatchEventArgs<OldVersionGame, CustomGame> DoSingleWork( OldVersionGame target )
        {
            CustomGame newGame;
            OperationResult result = m_controller.UpgradeGame( target, out newGame );

            var retVal = new BatchEventArgs<OldVersionGame, CustomGame>();
            retVal.IsSuccess = result.IsSuccess;
            retVal.Message = result.Message;
            retVal.Target = target;
            // Result is whatever UpgradeGame wrote to the out parameter, and it is stored even
            // when IsSuccess is false.
            retVal.Result = newGame;

            return retVal;
        }
    }
}

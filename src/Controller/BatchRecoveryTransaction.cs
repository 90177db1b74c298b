// GameManager
// BatchRecoveryTransaction.cs
// 2010/01/15

using GameManager.Model;

namespace GameManager.Controller
{
  /// <summary>
  /// 批量恢复游戏的业务操作封装类。
  /// </summary>
  public class BatchRecoveryTransaction : BatchTransaction<AbandonGame, CustomGame>
  {
    /// <summary>
    /// Takes the controller from the factory's Product property once, so every DoSingleWork call on
    /// this instance goes through that same controller.
    /// </summary>
    public BatchRecoveryTransaction()
    {
      // 获取控制器
      m_controller = GameManageControllerFactory.Product ;
    }

    /// <summary>
    /// Recovers one abandoned game and packs the outcome into event args; on failure Result is
    /// null, and on success Message stays unset.
    /// </summary>
    protected override BatchEventArgs<AbandonGame, CustomGame> DoSingleWork(AbandonGame target)
    {
      CustomGame result ;
      OperationResult opResult = m_controller.RecoveryGame(target, out result) ;

      // 创建事件参数对象
      BatchEventArgs<AbandonGame, CustomGame> e = new BatchEventArgs<AbandonGame, CustomGame>() ;
      e.IsSuccess = opResult.IsSuccess ;
      e.Message   = opResult.Message ;
      e.Target    = target ;
      e.Result    = result ;

      return e ;
    }

    private GameManageController m_controller ;
  }
}

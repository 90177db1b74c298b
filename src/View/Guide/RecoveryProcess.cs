/*
 * Drives a two-page recovery wizard: the first page lets the user pick abandoned games from the
 * list passed in, and stepping forward builds a second page that runs a BatchRecoveryTransaction
 * over the picked games. An index into a two-slot page array tracks the current page; StepForward
 * moves only from the first page and StepBackward only from the second, each returning false when
 * it cannot move.
 */
using System.Collections.Generic;
using GameManager.Model;
using GameManager.Controller;

namespace GameManager.View.Guide
{
  /// <summary>
  /// 恢复废弃游戏的操作引导过程类。
  /// </summary>
  public class RecoveryProcess : GuideProcess
  {
    #region Constructor
    public RecoveryProcess(IEnumerable<Game> games)
    {
      m_games        = games ;
      m_pages        = new GuidePage[2] ;
      m_curPageIndex = 0 ;

      // 创建第1个Page：选择废弃的游戏
      SelectionPage<AbandonGame> selectPage = new SelectionPage<AbandonGame>() ;
      selectPage.OperationText = s_operationText ;
      selectPage.Games         = m_games ;
      m_pages[0]               = selectPage ;
    }
    #endregion

    #region Property defination
    public override GuidePage CurrentPage
    {
      get { return m_pages[m_curPageIndex] ; }
    }
    #endregion

    #region Methods
    public override bool StepForward()
    {
      if(m_curPageIndex == 0)
      {
        // The second page is rebuilt on each forward step, so going back, changing the selection
        // and stepping forward again uses the new selection.
        m_curPageIndex++ ;

        // 创建第2个Page：批量恢复
        ExecutionPage<AbandonGame, CustomGame> execPage = new ExecutionPage<AbandonGame, CustomGame>() ;
        execPage.OperationText = s_operationText ;

        // 获取用户选择的游戏
        SelectionPage<AbandonGame> selectPage = (SelectionPage<AbandonGame>)m_pages[0] ;

        execPage.Games          = selectPage.SelectedGames ;
        execPage.Transaction    = new BatchRecoveryTransaction() ;
        m_pages[1]              = execPage ;

        return true ;
      }

      return false ;
    }

    public override bool StepBackward()
    {
      // 已经进入>=2的页面
      if(m_curPageIndex == 1)
      {
        m_curPageIndex-- ;
        return true ;
      }

      return false ;
    }
    #endregion

    #region Fields and constants
    private static readonly string s_operationText = "恢复" ;

    private IEnumerable<Game> m_games ;
    private GuidePage[] m_pages ;
    private int m_curPageIndex ;
    #endregion
  }
}

/*
 * Runs a two-page guide over a set of games. First comes a selection page offering OldVersionGame
 * entries, then an execution page that processes the chosen games with a BatchUpgradeTransaction.
 * The step methods move only an index into a two-slot page array.
 */
using System.Collections.Generic;
using GameManager.Controller;
using GameManager.Model;

namespace GameManager.View.Guide
{
    public class UpgradeProcess : GuideProcess
    {
        public UpgradeProcess(IEnumerable<Game> games)
        {
            m_games = games;
            m_pages = new GuidePage[2];
            m_curPageIndex = 0;

            SelectionPage<OldVersionGame> page = new SelectionPage<OldVersionGame>();
            page.OperationText = s_operationText;
            page.Games = m_games;
            // Only the selection page exists at first; slot 1 stays null until StepForward fills
            // it.
            m_pages[0] = page;
        }

        public override GuidePage CurrentPage
        {
            get 
            {
                return m_pages[m_curPageIndex]; 
            }
        }

        public override bool StepForward()
        {
            if (m_curPageIndex == 0)
            {
                m_curPageIndex++;
                // A new execution page is built on every forward step, so selections changed after
                // stepping back are picked up.
                ExecutionPage<OldVersionGame, CustomGame> page = new ExecutionPage<OldVersionGame, CustomGame>();
                page.OperationText = s_operationText;
                SelectionPage<OldVersionGame> curPage = (SelectionPage<OldVersionGame>)m_pages[0];
                page.Games = curPage.SelectedGames;
                page.Transaction = new BatchUpgradeTransaction();
                m_pages[m_curPageIndex] = page;
                return true;
            }
            return false;
        }

        public override bool StepBackward()
        {
            if (m_curPageIndex == 1)
            {
                m_curPageIndex--;
                // The old execution page stays in slot 1 but is replaced on the next forward step;
                // the selection page keeps its choices.
                return true;
            }
            return false;
        }

        private GuidePage[] m_pages;
        private int m_curPageIndex;
        private IEnumerable<Game> m_games;

        /// <summary>
        /// A single label shared by both pages.
        /// </summary>
        private static readonly string s_operationText = "升级";
    }
}

/*
 * Runs one abstract step over each game in a sequence on a BackgroundWorker thread, raising one
 * event per game and one when the whole run ends. The caller sets TargetGames, subscribes to
 * FinishSingle and FinishAll, then calls Execute. DoWork calls DoSingleWork for each game on the
 * worker thread and passes each result through ReportProgress, so FinishSingle is raised from
 * ProgressChanged. Stop only sets a cancellation request, which is checked before each game.
 * FinishAll is raised from RunWorkerCompleted whether the run finished, was cancelled or threw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using GameManager.Model;

namespace GameManager.Controller
{
    /// <summary>
    /// 封装所有批量事件处理基本功能
    /// </summary>
    /// <typeparam name="TargetType">目标类型（即要处理的游戏，需是Game的子类）</typeparam>
    /// <typeparam name="ResultType">结果类型（需是Game的子类）</typeparam>
    public abstract class BatchTransaction<TargetType, ResultType>
        where TargetType : Game
        where ResultType : Game
    {
        public event EventHandler FinishAll;
        public event EventHandler<BatchEventArgs<TargetType, ResultType>> FinishSingle;

        /// <summary>
        /// The sequence handed to the worker; it is read only when Execute runs.
        /// </summary>
        IEnumerable<TargetType> m_targetGames;

        BackgroundWorker m_worker;

        /// <param name="target">目标</param>
        /// <returns>获取应用这一步骤的结果</returns>
        protected abstract BatchEventArgs<TargetType, ResultType> DoSingleWork( TargetType target );

        public BatchTransaction()
        {
            m_worker = new BackgroundWorker();
            m_worker.WorkerReportsProgress = true;
            m_worker.WorkerSupportsCancellation = true;
            m_worker.DoWork += new DoWorkEventHandler( m_worker_DoWork );
            m_worker.ProgressChanged += new ProgressChangedEventHandler( m_worker_ProgressChanged );
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( m_worker_RunWorkerCompleted );
        }

        public IEnumerable<TargetType> TargetGames
        {
            set { m_targetGames = value; }
        }

        public void Execute()
        {
            // The sequence as set at this moment is passed as the worker argument, so setting
            // TargetGames later does not change a running batch. BackgroundWorker throws
            // InvalidOperationException if a previous run is still busy.
            m_worker.RunWorkerAsync( m_targetGames );
        }

        public void Stop()
        {
            m_worker.CancelAsync();
        }

        void m_worker_DoWork( object sender, DoWorkEventArgs e )
        {
            var games = ( IEnumerable<TargetType> ) e.Argument;
            foreach( var game in games )
            {
                // The check comes before each game, so a game already in DoSingleWork always
                // finishes and is reported before the loop stops.
                if( m_worker.CancellationPending )
                {
                    e.Cancel = true;
                    break;
                }

                BatchEventArgs<TargetType, ResultType> args = DoSingleWork( game );
                // The percentage is always 0; only UserState carries data, and ProgressChanged
                // casts it back to the event args.
                m_worker.ReportProgress( 0, args );
            }
        }

        void m_worker_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            if( FinishSingle != null )
            {
                FinishSingle( this, ( BatchEventArgs<TargetType, ResultType> ) e.UserState );
            }
        }

        void m_worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            if( FinishAll != null )
            {
                // The completion arguments, including any error or the cancelled flag, are not
                // passed on; subscribers get an empty EventArgs.
                FinishAll( this, new EventArgs() );
            }
        }
    }
}

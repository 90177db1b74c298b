/*
 * Carries the outcome of one item in a batch operation on games: the game operated on, the game
 * produced, whether it succeeded and a detail message, which ExecutionPage uses to mark each list
 * row.
 */
using System;

using GameManager.Model;

namespace GameManager.Controller
{
    public class BatchEventArgs<TargetType, ResultType> : EventArgs where TargetType: Game where ResultType: Game
    {
        /// <summary>
        /// 获取或设置本项操作的目标游戏
        /// </summary>
        public TargetType Target
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置本项操作的结果
        /// </summary>
        public ResultType Result
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置本项操作是否成功
        /// </summary>
        public bool IsSuccess
        {
            get;
            set;
        }
        
        /// <summary>
        /// 获取或设置本项操作的详情
        /// </summary>
        public string Message
        {
            get;
            set;
        }
    }
}

/*
 * Reports which Game field failed validation and why, as two enum codes fixed at construction.
 * Game.Validate throws it for the first bad field, so callers can switch on Field and Reason to
 * build their own message. No message text is passed to the base exception.
 */
using System;

namespace GameManager.Model.Exception
{
    /// <summary>
    ///     用于表示游戏信息在验证时出现问题的异常
    /// </summary>
    public class ValidateException : ApplicationException
    {
        /// <summary>
        ///     表示异常对应的字段
        /// </summary>
        public enum FieldCode
        {
            /// <summary>
            /// Each member names one property checked in Game.Validate, listed in the same order as
            /// the checks run.
            /// </summary>
            InstallID,
            GameID,
            Name,
            BoxArtPath,
            DirectoryPath,
            ExecutablePath,
            WorkingDirPath
        }

        /// <summary>
        ///     表示异常的原因
        /// </summary>
        public enum ReasonCode
        {
            /// <summary>
            ///     不正确的Guid格式，一般包含前后大括号和破折号
            /// </summary>
            InvalidGuidFormat,
            /// <summary>
            ///     Null或者空字符串
            /// </summary>
            NullOrEmptyString,
            /// <summary>
            ///     文件不存在
            /// </summary>
            FileNotFound,
            /// <summary>
            ///     文件夹不存在
            /// </summary>
            DirectoryNotFound
        }

        private FieldCode m_fieldCode;
        private ReasonCode m_reasonCode;

        public FieldCode Field
        {
            get { return m_fieldCode; }
        }

        public ReasonCode Reason
        {
            get { return m_reasonCode; }
        }

        /// <summary>
        /// Both codes are set only here and exposed read-only through Field and Reason.
        /// </summary>
        public ValidateException( FieldCode fieldCode, ReasonCode reason )
        {
            m_fieldCode = fieldCode;
            m_reasonCode = reason;
        }
    }
}

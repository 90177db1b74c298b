// GameManager
// UnsupportedException.cs
// 2010/02/11

using System;

namespace GameManager.Model.Exception
{
  /// <summary>
  /// 表达不支持某操作的异常。
  /// </summary>
  public class UnsupportedException : ApplicationException
  {
    /// <summary>
    /// Carries no data; the controller maps it to a fixed "not supported" message.
    /// </summary>
    public UnsupportedException()
    { }
  }
}

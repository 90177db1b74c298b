// GameManager2
// ReadFileException.cs
// 2010/12/25

using System;

namespace GameManager.Model.Exception
{
  /// <summary>
  /// 表达读取文件异常的类。
  /// </summary>
  public class ReadFileException : ApplicationException
  {
    /// <summary>
    /// Stores the path as given, without checking it; the controller places it in the read-failure
    /// message.
    /// </summary>
    public ReadFileException(string filePath)
    {
      FilePath = filePath ;
    }

    public string FilePath
    {
      get;
      set;
    }
  }
}

// GameManager2
// DllFormatException.cs

using System;

namespace GameManager.Model.Exception
{
  /// <summary>
  /// 表达GDF二进制文件格式错误的异常。
  /// </summary>
  public class DllFormatException : ApplicationException
  {
    /// <summary>
    /// DllPath is the file that is not a valid GDF binary and goes into the user's error message.
    /// </summary>
    public DllFormatException(string dllPath)
    {
      DllPath = dllPath ;
    }

    public string DllPath
    {
      get;
      set;
    }
  }
}

// GameManager2
// OperationResult.cs
// 2010/12/25


namespace GameManager.Controller
{
  /// <summary>
  /// 描述操作执行的结果。
  /// </summary>
  public class OperationResult
  {
    public OperationResult(bool isSuccess)
    {
      IsSuccess = isSuccess ;
    }

    public bool IsSuccess
    {
      get;
      set;
    }

    /// <summary>
    /// Not set by the constructor, so it stays null unless assigned; the controller fills it only
    /// for failures.
    /// </summary>
    public string Message
    {
      get;
      set;
    }
  }
}

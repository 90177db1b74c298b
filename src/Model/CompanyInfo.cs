// GameManager2
// CompanyInfo.cs
// 2011/02/03


namespace GameManager.Model
{
  /// <summary>
  /// 游戏公司信息。
  /// </summary>
  public class CompanyInfo
  {
    /// <summary>
    /// Starts both strings as empty rather than null; the setters still accept any value, including
    /// null.
    /// </summary>
    public CompanyInfo()
    {
      Name = string.Empty ;
      Website = string.Empty ;
    }

    public string Name
    {
      get;
      set;
    }

    public string Website
    {
      get;
      set;
    }
  }
}

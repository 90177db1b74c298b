// GameManager2
// RatingInfo.cs
// 2010/12/23

using System.Collections.Generic;

namespace GameManager.Model
{
  /// <summary>
  /// 游戏分级信息。
  /// </summary>
  public class RatingInfo
  {
    /// <summary>
    /// A new instance starts at RatingSystem.Null with an empty, ready-to-fill descriptor list; the
    /// setters can still replace either value.
    /// </summary>
    public RatingInfo()
    {
      Level = RatingSystem.Null ;
      Descriptors = new List<RatingDescriptor>() ;
    }

    public RatingLevel Level
    {
      get;
      set;
    }

    public List<RatingDescriptor> Descriptors
    {
      get;
      set;
    }
  }
}

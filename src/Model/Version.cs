// GameManager2
// Version.cs
// 2010/12/25

using System;

namespace GameManager.Model
{
  /// <summary>
  /// 表示4位版本号(Major.Minor[.Build[.Revision]])。
  /// </summary>
  public class Version
  {
    public Version()
      : this(0, 0, 0, 0)
    { }

    /// <summary>
    /// Field initializers run before any constructor body, so this array exists by the time the
    /// constructor assigns through the properties; each property reads or writes one fixed slot.
    /// </summary>
    private ushort[] m_verNums = new ushort[4] ;
    public Version(ushort major, ushort minor, ushort revision, ushort build)
    {
      Major = major ;
      Minor = minor ;
      Revision = revision ;
      Build = build ;
    }

    public ushort Major
    {
      get { return m_verNums[0] ; }
      set { m_verNums[0] = value ; }
    }

    public ushort Minor
    {
      get { return m_verNums[1] ; }
      set { m_verNums[1] = value ; }
    }

    public ushort Revision
    {
      get { return m_verNums[2] ; }
      set { m_verNums[2] = value ; }
    }

    public ushort Build
    {
      get { return m_verNums[3] ; }
      set { m_verNums[3] = value ; }
    }

    public void FromString(string str)
    {
      string[] nums = str.Split('.') ;
      if(nums.Length != 4)
      {
        throw new FormatException() ;
      }

      for(int i = 0; i != nums.Length; ++i)
      {
        m_verNums[i] = ushort.Parse(nums[i]) ;
      }
    }

    public override string ToString()
    {
      return string.Format("{0}.{1}.{2}.{3}", Major, Minor, Revision, Build) ;
    }
  }
}

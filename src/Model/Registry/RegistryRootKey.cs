// GameManager2
// RegistryRootKey.cs
// 2010/12/26


namespace GameManager.Model.Registry
{
  /// <summary>
  /// 表示根键名。
  /// </summary>
  public enum RegistryRootKey
  {
    /// <summary>
    /// 对应Registry.CurrentUser
    /// </summary>
    CurrentUser,
    /// <summary>
    /// 对应Registry.LocalMachine
    /// </summary>
    LocalMachine,
  }
}

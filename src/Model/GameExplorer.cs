/*
 * Wraps three native Game Explorer functions exported from Gmc.dll, which add, update or remove a
 * game by its install ID. Each public method forwards to the matching native call and turns a zero
 * return into an OperationFailedException, so any nonzero value counts as success. Strings are
 * marshalled as UTF-16 and the cdecl convention is used.
 */
using System.IO;
using System.Runtime.InteropServices;
using GameManager.Model.Exception;

namespace GameManager.Model
{
  /// <summary>
  /// 对Game Explorer API的封装类。
  /// </summary>
  public static class GameExplorer
  {
    #region Public methods
    public static void Add(string installID, string gamePath, string gdfFileName, bool forAllUsers)
    {
      // The native call wants the full GDF file path first, built here from the game folder and
      // file name, e.g. C:\Games\X and game.gdf give C:\Games\X\game.gdf.
      uint result = AddGame(Path.Combine(gamePath, gdfFileName), gamePath, forAllUsers, installID) ;
      if(result == 0)
      {
        throw new OperationFailedException() ;
      }
    }

    public static void Update(string installID)
    {
      uint result = UpdateGame(installID) ;
      if(result == 0)
      {
        throw new OperationFailedException() ;
      }
    }

    public static void Remove(string installID)
    {
      uint result = RemoveGame(installID) ;
      if(result == 0)
      {
        throw new OperationFailedException() ;
      }
    }
    #endregion

    #region External methods
    //返回0则表示失败。
    [DllImport("Gmc.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint AddGame(string gdfPath, string gamePath, bool forAllUsers, string installID) ;

    //返回0则表示失败。
    [DllImport("Gmc.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint UpdateGame(string installID) ;

    //返回0则表示失败。
    [DllImport("Gmc.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint RemoveGame(string installID) ;
    #endregion
  }
}

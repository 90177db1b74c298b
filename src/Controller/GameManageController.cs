// GameManager
// GameManageController.cs
// 2010/01/15

using System;
using System.Collections.Generic;
using GameManager.Model;
using GameManager.Model.Exception;
using Recovery = GameManager.Model.Recovery;
using Upgrade = GameManager.Model.Upgrade;

namespace GameManager.Controller
{
  /// <summary>
  /// 游戏管理控制器。
  /// </summary>
  public class GameManageController
  {
    #region Construction
    /// <summary>
    /// Each controller owns its own GameDepot, used by GetGames and CreateGame, while the other
    /// operations act on the Game or a transaction object directly.
    /// </summary>
    public GameManageController()
    {
      m_gameDepot = new GameDepot() ;
    }
    #endregion

    #region User interface methods
    /// <summary>
    /// Builds a fresh list on every call, holding the seven levels in a fixed order from
    /// RatingSystem.Null up to AdultsOnly, so callers may change it without affecting RatingSystem.
    /// </summary>
    public IEnumerable<RatingLevel> GetRatingLevels()
    {
      List<RatingLevel> levels = new List<RatingLevel>() ;

      levels.Add(RatingSystem.Null) ;
      levels.Add(RatingSystem.EarlyChildhood) ;
      levels.Add(RatingSystem.EveryOne) ;
      levels.Add(RatingSystem.EveryOne10) ;
      levels.Add(RatingSystem.Teen) ;
      levels.Add(RatingSystem.Mature) ;
      levels.Add(RatingSystem.AdultsOnly) ;

      return levels ;
    }

    public IEnumerable<RatingDescriptor> GetRatingDescriptors()
    {
      return RatingSystem.Descriptors ;
    }

    public IEnumerable<Game> GetGames()
    {
      return m_gameDepot.GetGames() ;
    }

    public Game CreateGame()
    {
      return m_gameDepot.CreateNewGame() ;
    }

    /// <summary>
    /// Add, Update, Delete and LoadGameInfo share one pattern: only ApplicationException is caught
    /// and turned into a failed OperationResult with a message, while any other exception, such as
    /// a NullReferenceException for a null game, reaches the caller. On success Message is left
    /// null.
    /// </summary>
    public OperationResult AddGame(Game game)
    {
      try
      {
        game.Add() ;
      }
      catch(ApplicationException excep)
      {
        return CreateOperationResultByException(excep) ;
      }

      return new OperationResult(true) ;
    }

    public OperationResult UpdateGame(Game game)
    {
      try
      {
        game.Update() ;
      }
      catch(ApplicationException excep)
      {
        return CreateOperationResultByException(excep) ;
      }

      return new OperationResult(true) ;
    }

    public OperationResult DeleteGame(Game game)
    {
      try
      {
        game.Delete() ;
      }
      catch(ApplicationException excep)
      {
        return CreateOperationResultByException(excep) ;
      }

      return new OperationResult(true) ;
    }

    public OperationResult LoadGameInfo(Game game)
    {
      try
      {
        game.LoadDetailInfo() ;
      }
      catch(ApplicationException excep)
      {
        return CreateOperationResultByException(excep) ;
      }

      return new OperationResult(true) ;
    }

    /// <summary>
    /// Runs a recovery transaction for one abandoned game; the out value is the transaction's
    /// Result on success and null after any caught failure, so callers must check IsSuccess before
    /// using it.
    /// </summary>
    public OperationResult RecoveryGame(AbandonGame target, out CustomGame result)
    {
      try
      {
        Recovery.RecoveryTransaction transaction = new Recovery.RecoveryTransaction() ;
        transaction.Target = target ;
        // Execute runs before Result is read; an ApplicationException from either step skips the
        // assignment and lands in the catch.
        transaction.Execute() ;

        result = transaction.Result ;

        return new OperationResult(true) ;
      }
      catch(ApplicationException excep)
      {
        result = null ;
        return CreateOperationResultByException(excep) ;
      }
    }

    /// <summary>
    /// Same flow as RecoveryGame with an upgrade transaction: newGame is null whenever the returned
    /// result reports failure.
    /// </summary>
    public OperationResult UpgradeGame(OldVersionGame oldGame, out CustomGame newGame)
    {
      try
      {
        Upgrade.UpgradeTransaction transaction = new Upgrade.UpgradeTransaction() ;
        transaction.Target = oldGame ;
        transaction.Execute() ;

        newGame = transaction.Result ;

        return new OperationResult(true) ;
      }
      catch(ApplicationException excep)
      {
        newGame = null ;
        return CreateOperationResultByException(excep) ;
      }
    }
    #endregion

    #region Internal methods
    /// <summary>
    /// Picks the message by testing the exception's type in a fixed order, and the first matching
    /// branch wins; any type not listed gets the unknown-error text. For example, a
    /// ValidateException with Field Name and Reason FileNotFound yields a message naming 游戏名称 and
    /// 文件不存在.
    /// </summary>
    private OperationResult CreateOperationResultByException(ApplicationException ex)
    {
      OperationResult opResult = new OperationResult(false) ;

      if(ex is ValidateException)
      {
        ValidateException valOpException = (ValidateException)ex ;
        opResult.Message = string.Format("游戏信息验证错误。字段：{0}。原因：{1}。",
                                         FieldCodeToString(valOpException.Field),
                                         ReasonCodeToString(valOpException.Reason)) ;
      }
      else if(ex is ReadFileException)
      {
        ReadFileException readFileException = (ReadFileException)ex ;
        opResult.Message = string.Format("读取文件失败。文件路径：{0}。", readFileException.FilePath) ;
      }
      else if(ex is WriteFileException)
      {
        WriteFileException writeFileException = (WriteFileException)ex ;
        opResult.Message = string.Format("写入文件失败。文件路径：{0}。", writeFileException.FilePath) ;
      }
      else if(ex is DllFormatException)
      {
        DllFormatException dllFormatException = (DllFormatException)ex ;
        opResult.Message = string.Format("DLL格式错误。文件路径：{0}。", dllFormatException.DllPath) ;
      }
      else if(ex is OperationFailedException)
      {
        opResult.Message = "操作失败。" ;
      }
      else if(ex is UnsupportedException)
      {
        opResult.Message = "不支持该操作。" ;
      }
      else
      {
        opResult.Message = "未知错误。" ;
      }

      return opResult ;
    }

    /// <summary>
    /// Maps each listed field code to a display name; codes not listed fall to the default and read
    /// 未知.
    /// </summary>
    private string FieldCodeToString(ValidateException.FieldCode fc)
    {
      switch(fc)
      {
        case ValidateException.FieldCode.InstallID: return "InstallID" ;
        case ValidateException.FieldCode.GameID: return "GameID" ;
        case ValidateException.FieldCode.Name: return "游戏名称" ;
        case ValidateException.FieldCode.DirectoryPath: return "游戏目录路径" ;
        case ValidateException.FieldCode.BoxArtPath: return "游戏图片路径" ;
        case ValidateException.FieldCode.ExecutablePath: return "可执行文件路径" ;
        case ValidateException.FieldCode.WorkingDirPath: return "工作目录路径" ;
        default: return "未知" ;
      }
    }

    /// <summary>
    /// Same scheme for reason codes: four are named, and any other value returns 未知.
    /// </summary>
    private string ReasonCodeToString(ValidateException.ReasonCode rc)
    {
      switch(rc)
      {
        case ValidateException.ReasonCode.InvalidGuidFormat: return "GUID格式错误" ;
        case ValidateException.ReasonCode.NullOrEmptyString: return "null或者空字符串" ;
        case ValidateException.ReasonCode.FileNotFound: return "文件不存在" ;
        case ValidateException.ReasonCode.DirectoryNotFound: return "文件夹不存在" ;
        default: return "未知" ;
      }
    }
    #endregion

    #region Fields
    /// <summary>
    /// Assigned only in the constructor, so the same depot serves the controller for its whole
    /// life.
    /// </summary>
    private GameDepot m_gameDepot ;
    #endregion
  }
}

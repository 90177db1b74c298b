/*
 * Copies a game's executable path, arguments and working directory to and from its primary play
 * task. It opens the task entry by the game's install ID and all-users flag.
 */
using System.IO;

namespace GameManager.Model.Task
{
    public static class TaskHelper
    {
        public static void SetPrimaryTask(Game game)
        {
            GameTaskEntry entry = GameTaskDepotFactory.Product.Open(game.InstallID, game.ForAllUsers);
            TaskInfo taskInfo = new TaskInfo();
            taskInfo.ExecutablePath = game.ExecutablePath;
            taskInfo.Arguments = game.Arguments;
            // An empty working directory falls back to the executable's folder; for example,
            // C:\Games\Foo\foo.exe gives C:\Games\Foo.
            if (!string.IsNullOrEmpty(game.WorkingDirPath))
            {
                taskInfo.WorkingDirectory = game.WorkingDirPath;
            }
            else
            {
                taskInfo.WorkingDirectory = Path.GetDirectoryName(game.ExecutablePath);
            }

            entry.SetPrimaryPlayTask(taskInfo);
            // Written back so the game holds the directory actually stored in the shortcut.
            game.WorkingDirPath = taskInfo.WorkingDirectory;
        }

        public static void LoadTaskInfo(Game game)
        {
            GameTaskEntry entry = GameTaskDepotFactory.Product.Open(game.InstallID, game.ForAllUsers);
            TaskInfo taskInfo = entry.GetPrimaryPlayTask();
            // All three fields are overwritten, so a game with no task folder takes the values of
            // an empty TaskInfo.
            game.ExecutablePath = taskInfo.ExecutablePath;
            game.WorkingDirPath = taskInfo.WorkingDirectory;
            game.Arguments = taskInfo.Arguments;
        }
    }
}

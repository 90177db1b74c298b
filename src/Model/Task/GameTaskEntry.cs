/*
 * Stores and reads a game's primary play task as a shortcut file under a given directory.
 * SetPrimaryPlayTask creates the folder PlayTasks\0 and writes Play.lnk through the Windows Script
 * Host COM objects. GetPrimaryPlayTask reads the target, working directory and arguments back from
 * the first .lnk file found in that folder.
 */
using System.IO;

namespace GameManager.Model.Task
{
    public class GameTaskEntry
    {
        public GameTaskEntry(DirectoryInfo dir)
        {
            m_dir = dir;
        }

        public void SetPrimaryPlayTask(TaskInfo taskInfo)
        {
            // Create does nothing when the directory already exists, and CreateSubdirectory makes
            // both PlayTasks and 0 if they are missing.
            m_dir.Create();
            DirectoryInfo dir = m_dir.CreateSubdirectory(@"PlayTasks\0");
            CreateShortcut(taskInfo.ExecutablePath, taskInfo.WorkingDirectory, taskInfo.Arguments, Path.Combine(dir.FullName, "Play.lnk"));
        }

        public TaskInfo GetPrimaryPlayTask()
        {
            TaskInfo taskInfo = new TaskInfo();
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(m_dir.FullName, @"PlayTasks\0"));
            if (!dir.Exists)
            {
                // With no task folder, the returned TaskInfo keeps its defaults and has no Name.
                return taskInfo;
            }

            taskInfo.Name = "Play";
            FileInfo[] fileInfos = dir.GetFiles();
            foreach (FileInfo fileInfo in fileInfos)
            {
                // An exact, case-sensitive extension match; only the first matching file in
                // GetFiles order is read.
                if (fileInfo.Extension == s_shortcutExtension)
                {
                    IWshRuntimeLibrary.IWshShell_Class shell = new IWshRuntimeLibrary.IWshShell_ClassClass();
                    // CreateShortcut on an existing path loads that shortcut, so its properties
                    // can be read without saving anything.
                    IWshRuntimeLibrary.IWshShortcut_Class shortcut = (IWshRuntimeLibrary.IWshShortcut_Class)shell.CreateShortcut(fileInfo.FullName);
                    taskInfo.ExecutablePath = shortcut.TargetPath;
                    taskInfo.WorkingDirectory = shortcut.WorkingDirectory;
                    taskInfo.Arguments = shortcut.Arguments;
                    break;
                }
            }

            return taskInfo;
        }

        private static void CreateShortcut(string targetPath, string workDir, string arguments, string shortcutPath)
        {
            IWshRuntimeLibrary.IWshShell_Class shell = new IWshRuntimeLibrary.IWshShell_ClassClass();
            IWshRuntimeLibrary.IWshShortcut_Class shortcut = (IWshRuntimeLibrary.IWshShortcut_Class)shell.CreateShortcut(shortcutPath);
            shortcut.Description = string.Empty;
            shortcut.TargetPath = targetPath;
            // Index 0 selects the first icon in the target file itself.
            shortcut.IconLocation = string.Format("{0},0", targetPath);
            shortcut.WorkingDirectory = workDir;
            shortcut.Arguments = arguments;
            // Nothing reaches disk until Save, which overwrites any existing Play.lnk.
            shortcut.Save();
        }

        DirectoryInfo m_dir;

        private static readonly string s_shortcutExtension = ".lnk";
    }
}

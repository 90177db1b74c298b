/*
 * Plain holder for a task's name, working directory, executable path and arguments. The
 * constructor sets every property to an empty string, so unset fields read as empty instead of
 * null.
 */
namespace GameManager.Model.Task {
    public class TaskInfo {
        public TaskInfo() {
            Name = string.Empty;
            WorkingDirectory = string.Empty;
            ExecutablePath = string.Empty;
            Arguments = string.Empty;
        }

        public string Name {
            get;
            set;
        }

        public string WorkingDirectory {
            get;
            set;
        }

        public string ExecutablePath {
            get;
            set;
        }

        public string Arguments {
            get;
            set;
        }
    }
}

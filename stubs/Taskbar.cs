// Stand-in for the taskbar part of the Windows API Code Pack (Microsoft.WindowsAPICodePack.Taskbar),
// which is not served here: the Windows taskbar belongs to the Windows shell, which these machines lack.
// Only the members that Form.cs calls; they do nothing.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        Indeterminate,
        Normal
    }

    public class TaskbarManager
    {
        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public void SetProgressState(TaskbarProgressBarState state)
        {
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
        }
    }
}

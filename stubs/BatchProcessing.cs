// Stand-in for the maker's framework (Welririx.Core.BatchProcessing): what the Task Manager and the
// scheduler ask of a task's configuration applet.
namespace Welririx.Core.BatchProcessing
{
    public interface ITaskApplet
    {
        string TaskConfig { get; set; }

        string TaskConfigPageName { get; }

        Result InitViewEx(object p_Key, string p_Id, string p_sConfig);
    }

    public interface ICalendarBasedTaskApplet
    {
        Result GetCondition(int scheduleKey, out object condition);
    }
}

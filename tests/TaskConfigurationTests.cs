/*
 * Runs the task's configuration page end to end through TaskPage, which opens the Task Manager
 * page over HTTP and posts box values back with its hidden fields. Each test takes a random task
 * key so that configurations saved by other tests don't show up. Each test checks the rendered
 * boxes and the messages, stored, condition and afterClose sections. Opening a second TaskPage on
 * the same key shows only what was stored, because each TaskPage has its own cookies and so its
 * own session.
 */
using Xunit;

namespace Welririx.Billing.Tests
{
    /// <summary>
    /// The applet's jobs, each run through the Task Manager page as a user posts it.
    /// </summary>
    public class TaskConfigurationTests
    {
        /// <summary>
        /// Same order as TaskPage.Post sends the boxes: cycle, group, subgroup, class, area.
        /// </summary>
        private static readonly string[] s_Boxes = { "BillingCycle", "Group", "SubGroup", "AccountClass", "AccountArea" };

        [Fact]
        public void OpeningANewTaskShowsFiveEmptyBoxes()
        {
            TaskPage l_Page = new TaskPage(TaskPage.NewTaskKey()).Open();

            foreach (string l_sBox in s_Boxes)
                Assert.Equal("", l_Page.Box(l_sBox));
            Assert.Equal("", l_Page.Section("messages"));
        }

        [Fact]
        public void SavingKeepsTheCodesWithStarsForABlankBoxAndGivesTheSchedulerItsCondition()
        {
            // Positional values map to that order, so the blank third value is the SubGroup box,
            // which must come back as "****".
            TaskPage l_Page = new TaskPage(TaskPage.NewTaskKey()).Open().Post("Save", "01", "RES", "", "A", "N");

            Assert.Equal("", l_Page.Section("messages"));
            string l_sStored = l_Page.Section("stored");
            Assert.Contains("<AvgAnnualConsumptionRunKey>1</AvgAnnualConsumptionRunKey>", l_sStored);
            Assert.Contains("<BillingCycle>01</BillingCycle>", l_sStored);
            Assert.Contains("<Group>RES</Group>", l_sStored);
            Assert.Contains("<Subgroup>****</Subgroup>", l_sStored);
            Assert.Contains("<AccountClass>A</AccountClass>", l_sStored);
            Assert.Contains("<AccountArea>N</AccountArea>", l_sStored);
            Assert.Contains("BillingCycle = 01", l_Page.Section("condition"));
            Assert.Contains("Subgroup = ****", l_Page.Section("condition"));
        }

        [Fact]
        public void OpeningASavedTaskShowsItsCodes()
        {
            int l_iTask = TaskPage.NewTaskKey();
            new TaskPage(l_iTask).Open().Post("Save", "02", "COM", "C1", "", "S");

            TaskPage l_Page = new TaskPage(l_iTask).Open();

            Assert.Equal("02", l_Page.Box("BillingCycle"));
            Assert.Equal("COM", l_Page.Box("Group"));
            Assert.Equal("C1", l_Page.Box("SubGroup"));
            // The blank class box was saved as a limit code but must show as empty, not as stars.
            Assert.Equal("", l_Page.Box("AccountClass"));
            Assert.Equal("S", l_Page.Box("AccountArea"));
        }

        [Theory]
        [InlineData(0, "300: The billing cycle code is not known.")]
        [InlineData(1, "100: The group code is not known.")]
        [InlineData(2, "200: The subgroup code is not known.")]
        [InlineData(3, "500: The account class code is not known.")]
        [InlineData(4, "400: The account area code is not known.")]
        public void AnUnknownCodeShowsItsOwnMessageAndSavesNothing(int p_iBox, string p_sMessage)
        {
            // Valid codes are saved first so that "stored" holds a known value to compare against
            // after the failing post.
            string[] l_Codes = { "01", "RES", "R1", "A", "N" };
            TaskPage l_Page = new TaskPage(TaskPage.NewTaskKey()).Open().Post("Save", l_Codes);
            string l_sStored = l_Page.Section("stored");

            // The index follows the box order, so 3 replaces the class code and must give message
            // 500, not 400.
            l_Codes[p_iBox] = "??";
            l_Page.Post("Save", l_Codes);

            Assert.Equal("<li>" + p_sMessage + "</li>", l_Page.Section("messages"));
            // An unknown code leaves the stored configuration as it was and gives the scheduler no
            // condition.
            Assert.Equal(l_sStored, l_Page.Section("stored"));
            Assert.Equal("", l_Page.Section("condition"));
        }

        [Fact]
        public void ClosingClearsTheAppletsState()
        {
            TaskPage l_Page = new TaskPage(TaskPage.NewTaskKey()).Open().Post("Save", "03", "IND", "", "X", "C");

            // Posting with no boxes sends only the hidden fields and the Close button.
            l_Page.Post("Close");

            Assert.Contains("TaskConfig after Close: \"\"", l_Page.Section("afterClose"));
        }
    }
}

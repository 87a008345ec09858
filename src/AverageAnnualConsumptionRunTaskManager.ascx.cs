/*
 * Code-behind for the page that AverageAnnualConsumptionRunTaskManagerApplet loads by file name;
 * it declares a group area, a label and five edit boxes whose field names match the IDs the applet
 * reads and writes.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using HCSRV = Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using HTE = Welririx.Core.ExceptionHelper;

namespace Welririx.Billing
{
    /// <summary>
    ///		Summary description for AverageAnnualConsumptionRunTaskManager.
    /// </summary>
    public class AverageAnnualConsumptionRunTaskManager : System.Web.UI.UserControl

    {
        protected Welririx.UI.Web.Controls.GroupArea gaAvgAnnualConsumptionRun;
        protected Welririx.UI.Web.Controls.Label lblParameter;
        protected Welririx.UI.Web.Controls.EditBox ebBillingCycle;
        protected Welririx.UI.Web.Controls.EditBox ebGroup;
        protected Welririx.UI.Web.Controls.EditBox ebSubGroup;
        protected Welririx.UI.Web.Controls.EditBox ebAccountClass;
        protected Welririx.UI.Web.Controls.EditBox ebAccountArea;

        /// <summary>
        /// Does nothing; the boxes are filled and read through the applet's SetControlValues and
        /// GetControlValues.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}

/*
 * Runs the settings page for a calendar-based average annual consumption run task, keeping one
 * condition object in state under a single key and moving it between that state, five edit boxes
 * and an XML string. The TaskConfig setter deserializes a stored string into the member and state,
 * InitialLoad then either fills the boxes from state or seeds and saves a default condition.
 * OnValidate and GetCondition read the boxes back, check each non-default code by loading its
 * record, and save the condition only if every step succeeded. Empty boxes are stored as "****",
 * which SetControlValues refuses to write back into the boxes.
 */
using System;
using System.IO;
using System.Web.UI;
using HNB = Welririx.Core.Business.NullDefault;
using HCSRV = Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.Business;
using HTE = Welririx.Core.ExceptionHelper;



using System.Xml.Serialization;
using System.Text;

namespace Welririx.Billing
{
    /// <summary>
    /// Summary description for AverageAnnualConsumptionRunTaskManagerApplet.
    /// </summary>
    public class AverageAnnualConsumptionRunTaskManagerApplet
        : Welririx.UI.Web.ContainedVisualApplet, Welririx.Core.BatchProcessing.ICalendarBasedTaskApplet, Welririx.Core.BatchProcessing.ITaskApplet
    {
        #region Well-known name
        /// <summary>
        /// Page file name; PageUrl appends it to PagePath, while TaskConfigPageName returns it
        /// bare.
        /// </summary>
        private const string m_AVERAGEANNUALCONSUMPTIONRUNTASKMANAGERAscx = "AverageAnnualConsumptionRunTaskManager.ascx";
        /// <summary>
        /// Component monikers passed to NewComponent with the current user; each validator casts
        /// the result to its interface and adds a NULLComponent error if the cast gives null.
        /// </summary>
        private const string m_BILLINGCYCLEMoniker = "Welririx.Billing.Cycle";
        private const string m_ACCOUNTGROUPMoniker = "Welririx.Billing.AccountGroup";
        private const string m_SUBGROUPMoniker = "Welririx.Billing.SubGroup";
        private const string m_ACCOUNTAREAMoniker = "Welririx.Billing.Area";
        private const string m_ACCOUNTCLASSMoniker = "Welririx.Billing.Class";

        #endregion Well-known name

        #region Private Member

        /// <summary>
        /// Codes for Results this applet raises itself: NULLComponent for a missing component,
        /// condition or state value, NOTFOUNDControl for a failed control lookup or assignment,
        /// FAILLoad when a billing cycle, area or class load is unsuccessful.
        /// </summary>
        private struct AppletResultCodes
        {
            public const System.Int64 NULLComponent = 0;
            public const System.Int64 NOTFOUNDControl = 1;
            public const System.Int64 FAILLoad = 2;
        }

        /// <summary>
        /// Message codes handed to ShowErrorMessage when a lookup finds no record for the code
        /// typed in the matching box; they are public, non-constant instance fields, so each applet
        /// carries its own values.
        /// </summary>
        public int m_iInvalidAccountGroup = 100;
        public int m_iInvalidAccountSubgroup = 200;
        public int m_iInvalidBillingCycle = 300;
        public int m_iInvalidAccountArea = 400;
        public int m_iInvalidAccountClass = 500;

        /// <summary>
        /// State key for the condition object; every read, save and clear in this class goes
        /// through it, so all paths must use the same key.
        /// </summary>
        private const string m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION = "AvgAnnualConsumptionRunTaskCondition";
        /// <summary>
        /// Control IDs matching the edit box fields of the user control; GetFormControlValue
        /// decorates them before lookup, while AssignValueToControl passes them unchanged.
        /// </summary>
        private const string m_BillingCycleEditBox = "ebBillingCycle";
        private const string m_GroupEditBox = "ebGroup";
        private const string m_SubGroupEditBox = "ebSubGroup";
        private const string m_AccountClassEditBox = "ebAccountClass";
        private const string m_AccountAreaEditBox = "ebAccountArea";

        /// <summary>
        /// Working copy of the condition. The TaskConfig setter and InitialLoad assign it directly,
        /// while GetControlValues, SetControlValues, GetCondition and the TaskConfig getter
        /// overwrite it with whatever state holds, including null when state has nothing under the
        /// key.
        /// </summary>
        private AvgAnnualConsumptionRunTaskCondition m_AverageAnnualConsumptionRunConfig = null;
        #endregion Private Member

        #region TaskManager Applet properties
        protected override string PageUrl
        {
            get { return this.PagePath + "/" + AverageAnnualConsumptionRunTaskManagerApplet.m_AVERAGEANNUALCONSUMPTIONRUNTASKMANAGERAscx; }
        }

        public string TaskConfig
        {
            get
            {
                // Serializes the condition held in state, not the member as it stood; if state has
                // nothing under the key, the StringBuilder stays empty and the getter returns an
                // empty string.
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(AvgAnnualConsumptionRunTaskCondition));

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                System.IO.StringWriter sw = new System.IO.StringWriter(sb);

                // assign state value to member
                Result l_Result = this.GetAvgAnnualConsumptionRunStateValue(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                    out this.m_AverageAnnualConsumptionRunConfig);

                // The state read has already replaced the member field, so a failed read leaves
                // the member null after the getter returns.
                if (l_Result.IsSuccess)
                {
                    if (null != m_AverageAnnualConsumptionRunConfig)
                    {
                        // serialiaze it
                        ser.Serialize(sw, this.m_AverageAnnualConsumptionRunConfig);
                    }
                }

                // The StringWriter writes straight into sb, so its text is the serialized XML once
                // Serialize has run.
                return sb.ToString();
            }
            set
            {

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(AvgAnnualConsumptionRunTaskCondition));

                // An empty string skips deserializing and keeps the current member, which is still
                // saved to state below; a null value fails at the Length check, and text that is
                // not valid XML for the condition type makes Deserialize throw before anything is
                // saved.
                if (value.Length > 0)
                {
                    this.m_AverageAnnualConsumptionRunConfig = (AvgAnnualConsumptionRunTaskCondition)ser.Deserialize(new System.IO.StringReader(value));
                }

                // assign value to state value
                this.SaveStateValue(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                    this.m_AverageAnnualConsumptionRunConfig);
            }
        }

        public string TaskConfigPageName
        {
            get { return m_AVERAGEANNUALCONSUMPTIONRUNTASKMANAGERAscx; }
        }
        #endregion TaskManager Applet properties

        // <summary>
        // clean the session space
        // </summary>
        protected override void CleanUpStateSettings()
        {
            // Base cleanup runs first, then the condition key is cleared, so a later state read
            // finds nothing and reports NULLComponent.
            base.CleanUpStateSettings ();
            this.ClearStateValue(AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION);
        }

        // <summary>
        // InitViewEx
        // </summary>
        // <param name="p_Key"></param>
        // <param name="p_sConfig"></param>
        public Welririx.Core.Result InitViewEx(
            Object p_Key,
            string p_Id,
            string p_sConfig)
        {
            // Supplies 1 as taskKey and defers to the four-argument overload.
            return this.InitViewEx(p_Key, p_Id, p_sConfig, 1);
        }

        public Result InitViewEx(
            object p_Key,
            string p_Id,
            string p_sConfig,
            int taskKey)
        {
            // Adds a null fifth argument and forwards to the five-argument InitViewEx overload.
            return this.InitViewEx(p_Key, p_Id, p_sConfig, taskKey, null);
        }

        #region Set Controls

        // <summary>
        // InitialLoad
        // </summary>
        protected override Result InitialLoad()
        {
            // Only the member field is tested here; SetControlValues then reloads the member from
            // state before filling the boxes, so a member set without saving to state would not
            // reach the controls.
            Result l_Result = Result.Success;

            // Controls are filled only when a condition has already been assigned, typically
            // through the TaskConfig setter; a task with none starts from a new default condition.
            if (null != this.m_AverageAnnualConsumptionRunConfig)
                l_Result += this.SetControlValues();
            else
            {
                // The new condition is filled with defaults and saved to state, so later
                // GetControlValues or GetCondition calls find it under the key instead of failing
                // with NULLComponent.
                this.m_AverageAnnualConsumptionRunConfig = new AvgAnnualConsumptionRunTaskCondition();
                l_Result += this.SetAvgAnnualConsumptionRunTaskCondition();
            }

            return l_Result;
        }

        // <summary>
        // OnValid
        // </summary>
        public override Result OnValidate()
        {
            // Any lookup, validation or control failure comes back in this Result, and the
            // condition is saved to state only when all of them succeeded.
            Result l_Result = Result.Success;

            // Read the UI control values into the
            // AvgAnnualConsumptionRunTaskCondition object.
            l_Result += this.GetControlValues();

            return l_Result;
        }

        // <summary>
        // SetAvgAnnualConsumptionRunTaskCondition
        // set the default value for avgannualconsumptionruntaskcondition
        // </summary>
        private Result SetAvgAnnualConsumptionRunTaskCondition()
        {
            Result l_Result = Result.Success;

            if (null != this.m_AverageAnnualConsumptionRunConfig)
            {
                // Codes start as StringDefault, which SetControlValues treats like "****" and
                // leaves the boxes unfilled; the run key starts at 1, the three account counters
                // at 0 and IsProcessing at false.
                this.m_AverageAnnualConsumptionRunConfig.BillingCycle = NullDefault.StringDefault;
                this.m_AverageAnnualConsumptionRunConfig.AvgAnnualConsumptionRunKey = 1;

                this.m_AverageAnnualConsumptionRunConfig.Group = NullDefault.StringDefault;
                this.m_AverageAnnualConsumptionRunConfig.Subgroup = NullDefault.StringDefault;
                this.m_AverageAnnualConsumptionRunConfig.AccountArea = NullDefault.StringDefault;
                this.m_AverageAnnualConsumptionRunConfig.AccountClass = NullDefault.StringDefault;
                this.m_AverageAnnualConsumptionRunConfig.NumberOfCalculatedAccounts = 0;
                this.m_AverageAnnualConsumptionRunConfig.NumberOfExceptionAccounts = 0;
                this.m_AverageAnnualConsumptionRunConfig.NumberOfProcessedAccounts = 0;
                this.m_AverageAnnualConsumptionRunConfig.IsProcessing = false;

                // Assign value to state value
                this.SaveStateValue(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                    this.m_AverageAnnualConsumptionRunConfig);
            }
            else
            {
                // InitialLoad, the only caller in this class, assigns a new condition just before
                // the call, so it does not take this branch.
                l_Result += new Result(this, AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent, ResultSeverity.Error, "AvgAnnualConsumptionRunConfig is NULL in SetAvgAnnualConsumptionRunTaskCondition().");
            }

            return l_Result;
        }

        // <summary>
        // GetAvgAnnualConsumptionRunStateValue
        // </summary>
        // <param name="p_sValueType"> state key </param>
        // <param name="p_objStateValue"></param>
        private Result GetAvgAnnualConsumptionRunStateValue(
            string p_sValueType,
            out AvgAnnualConsumptionRunTaskCondition p_objStateValue)
        {
            Result l_Result = Result.Success;

            AvgAnnualConsumptionRunTaskCondition l_StateValue = null;

            //  Get the  state value.
            Object l_oStateValue = this.GetStateValue(p_sValueType);

            // A missing or null state value gives a NULLComponent error and a null out value; a
            // stored object of another type makes the cast throw InvalidCastException.
            if (null != l_oStateValue)
            {
                // Cast from object to corrective state value.
                l_StateValue = (AvgAnnualConsumptionRunTaskCondition)l_oStateValue;
            }
            else
            {
                l_Result += new Result(this, AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent, ResultSeverity.Error, "StateValue NOT FOUND in GetWinterAverateRunStateValue.");
            }

            // The out parameter is assigned on every path, so callers passing the member field
            // overwrite it even when the read fails.
            p_objStateValue = l_StateValue;

            return l_Result;
        }
        #endregion Set Controls

        #region ICalendarBasedTaskApplet Members

        /// <summary>
        /// GetCondition
        /// </summary> 
        public Result GetCondition(
           int scheduleKey,
           out object condition)
        {
            // condition stays null unless the combined Result of reading the boxes and rereading
            // state is successful, so callers must check the Result before using it.
            condition = null;

            // Validate input
            Result l_Result = this.GetControlValues();

            // get the condition state value
            l_Result += this.GetAvgAnnualConsumptionRunStateValue(m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION, out m_AverageAnnualConsumptionRunConfig);

            // The reread returns the condition GetControlValues just saved, so a successful call
            // hands out the validated codes.
            if (l_Result.IsSuccess)
            {
                condition = m_AverageAnnualConsumptionRunConfig;
            }

            return l_Result;
        }

        #endregion ICalendarBasedTaskApplet Members

        #region Get Control Value

        // <summary>
        // GetControlValues
        // </summary>
        private Result GetControlValues()
        {
            // Load the condition from the state value.
            Result l_Result = this.GetAvgAnnualConsumptionRunStateValue(
                AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                out this.m_AverageAnnualConsumptionRunConfig);

            // One buffer is reused for all five boxes; GetFormControlValue overwrites it each
            // time, with StringDefault when the control is missing.
            string l_sControlValue = HNB.StringDefault;

            // If the state read fails, no box is read and nothing is saved, leaving that failing
            // Result for the caller.
            if (l_Result.IsSuccess && (null != m_AverageAnnualConsumptionRunConfig))
            {
                // Step1: Billing cycle
                l_Result += this.GetFormControlValue(AverageAnnualConsumptionRunTaskManagerApplet.m_BillingCycleEditBox, ref l_sControlValue);

                // A box holding StringDefault, or a failed control lookup, stores "****" instead
                // of a code; a non-default value is stored only after ValidateBillingCycle
                // succeeds.
                if (l_Result.IsSuccess && (l_sControlValue != HNB.StringDefault))
                {
                    // Validation of Billing cycle
                    l_Result += this.ValidateBillingCycle(l_sControlValue);

                    if (l_Result.IsSuccess)
                    {
                        m_AverageAnnualConsumptionRunConfig.BillingCycle = l_sControlValue;
                    }
                }
                else
                {
                    // SetControlValues treats this marker as no value and does not put it back
                    // into the box.
                    m_AverageAnnualConsumptionRunConfig.BillingCycle = "****";
                }

                // Step 2:
                if (l_Result.IsSuccess)
                {
                    // Each later step runs only while the Result is still successful, so the first
                    // failing box stops the rest from being read and leaves their fields as they
                    // were in state.
                    l_Result += this.GetFormControlValue(AverageAnnualConsumptionRunTaskManagerApplet.m_GroupEditBox, ref l_sControlValue);

                    if (l_Result.IsSuccess && (l_sControlValue != HNB.StringDefault))
                    {
                        l_Result += this.ValidateAccountGroup(l_sControlValue);

                        if (l_Result.IsSuccess)
                        {
                            m_AverageAnnualConsumptionRunConfig.Group = l_sControlValue;
                        }
                    }
                    else
                    {
                        // For example, a group box holding StringDefault sets Group to "****" and
                        // adds no error, so the subgroup step still runs.
                        m_AverageAnnualConsumptionRunConfig.Group = "****";
                    }
                }

                //Step3 Sub Group
                if (l_Result.IsSuccess)
                {
                    l_Result += this.GetFormControlValue(AverageAnnualConsumptionRunTaskManagerApplet.m_SubGroupEditBox, ref l_sControlValue);

                    if (l_Result.IsSuccess && (l_sControlValue != HNB.StringDefault))
                    {
                        l_Result += this.ValidateAccountSubgroup(l_sControlValue);

                        if (l_Result.IsSuccess)
                        {
                            m_AverageAnnualConsumptionRunConfig.Subgroup = l_sControlValue;
                        }
                    }
                    else
                    {
                        m_AverageAnnualConsumptionRunConfig.Subgroup = "****";
                    }
                }

                // Step4
                if (l_Result.IsSuccess)
                {
                    // Area is read before class, the same order in which SetControlValues fills
                    // the boxes.
                    l_Result += this.GetFormControlValue(AverageAnnualConsumptionRunTaskManagerApplet.m_AccountAreaEditBox, ref l_sControlValue);

                    if (l_Result.IsSuccess && (l_sControlValue != HNB.StringDefault))
                    {
                        l_Result += this.ValidateAccountArea(l_sControlValue);

                        if (l_Result.IsSuccess)
                        {
                            m_AverageAnnualConsumptionRunConfig.AccountArea = l_sControlValue;
                        }
                    }
                    else
                    {
                        m_AverageAnnualConsumptionRunConfig.AccountArea = "****";
                    }
                }

                // Step5
                if (l_Result.IsSuccess)
                {
                    l_Result += this.GetFormControlValue(AverageAnnualConsumptionRunTaskManagerApplet.m_AccountClassEditBox, ref l_sControlValue);

                    if (l_Result.IsSuccess && (l_sControlValue != HNB.StringDefault))
                    {
                        l_Result += this.ValidateAccountClass(l_sControlValue);

                        if (l_Result.IsSuccess)
                        {
                            m_AverageAnnualConsumptionRunConfig.AccountClass = l_sControlValue;
                        }
                    }
                    else
                    {
                        m_AverageAnnualConsumptionRunConfig.AccountClass = "****";
                    }
                }

            }


            // Saving happens only on full success; after a failure nothing is saved, though fields
            // assigned to the member before the failing step stay in the member.
            if (l_Result.IsSuccess)
            {
                // Save the condition to the state value
                this.SaveStateValue(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                    m_AverageAnnualConsumptionRunConfig);
            }
            return l_Result;
        }

        // <summary>
        // ValidateBillingCycle
        // </summary>
        // <param name="p_sControlValue"></param>
        // <returns></returns>
        private Result ValidateBillingCycle(
            string p_sControlValue)
        {
            Result l_Result = Result.Success;

            // Values that trim to StringDefault skip the lookup and return success.
            if (p_sControlValue.Trim() != NullDefault.StringDefault)
            {
                // Create BillingCycle instance.
                ICycle l_Cycle = this.NewComponent(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_BILLINGCYCLEMoniker,
                    this.CurrentUser) as ICycle;

                if (null != l_Cycle)
                {
                    // load the billingcycle by code
                    l_Cycle.Code = p_sControlValue;
                    // Assignment, not +=, so the load's own Result replaces the running one; a
                    // successful load that found no record then gets the localized
                    // InvalidBillingCyle message with code 300 added.
                    l_Result = l_Cycle.LoadByKey();

                    if (l_Result.IsSuccess)
                    {
                        if (l_Result.IsNoDataFound)
                            l_Result += this.ShowErrorMessage(
                                this.m_iInvalidBillingCycle,
                                "InvalidBillingCyle");
                    }
                    else
                    {
                        // An unsuccessful load keeps whatever the component reported and gets a
                        // FAILLoad error added on top.
                        l_Result += new Result(
                            this,
                            AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.FAILLoad,
                            ResultSeverity.Error,
                            "BillingCyle LOAD FAILED in ValidateBillingCycle.");
                    }
                }
                else
                {
                    l_Result += new Result(
                        this,
                        AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "BillingCycle is NULL in ValidateBillingCycle.");
                }
            }

            return l_Result;
        }


        // <summary>
        // ShowErrorMessage
        // </summary>
        // <param name="p_iErrorCode"></param>
        // <param name="p_sMessageId"></param>
        // <returns></returns>
        private Result ShowErrorMessage(int p_iErrorCode, string p_sMessageId)
        {
            // The message ID is both lookup key and output: LoadLocalString receives it by ref and
            // may replace it with the localized text, which becomes the message of the returned
            // Result.
            Result l_Result = Result.Success;

            // Load error message.
            if (null != HCSRV.Strings)
            {
                l_Result += HCSRV.Strings.LoadLocalString(
                    ref p_sMessageId,
                    this,
                    p_sMessageId);
            }

            if (l_Result.IsSuccess)
            {
                // On a successful lookup, or when HCSRV.Strings is null and the raw ID stays as
                // the message, the Result is replaced by one carrying the caller's code at Info
                // severity; a failed lookup returns that failure instead.
                l_Result = new Result(
                    p_iErrorCode,
                    ResultSeverity.Info,
                    p_sMessageId);
            }

            return l_Result;

        }

        // <summary>
        // GetFormControlValue
        // </summary>
        // <param name="p_sControlID">control id</param>
        // <param name="p_sControlValue"> control value </param>
        private Result GetFormControlValue(
            string p_sControlID,
            ref string p_sControlValue)
        {
            // GetControlValue is asked for the decorated form of the ID; a null answer yields
            // NOTFOUNDControl with the value set to StringDefault.
            Result l_Result = Result.Success;

            string l_sTextValue = HNB.StringDefault;
            object l_oControlValue = this.GetControlValue(
                this.GetDecoratedName(p_sControlID));

            if (null != l_oControlValue)
            {
                l_sTextValue = Converter.CastToString(l_oControlValue);
            }
            else
            {
                l_Result += new Result(
                    this,
                    AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NOTFOUNDControl,
                    ResultSeverity.Error,
                    "Control " + p_sControlID
                    + " NOT FOUND in GetFormControlValue.");
            }

            // The ref value is overwritten on every path, so after a missing control the caller
            // sees StringDefault, not the previous box's text.
            p_sControlValue = l_sTextValue;

            return l_Result;
        }

        // <summary>
        // ValidateAccountGroup
        // </summary>
        // <param name="p_sAccountGroupCode"></param>
        // <returns></returns>
        private Result ValidateAccountGroup(string p_sAccountGroupCode)
        {
            // Differs from the billing cycle check: no trim test before the lookup, the load's
            // Result is added with += rather than replacing the running one, and no separate
            // FAILLoad error is added.
            Result l_Result = Result.Success;

            // Create Account group instance.
            IAccountGroup l_ObjAccountGroup = this.NewComponent(
                AverageAnnualConsumptionRunTaskManagerApplet.m_ACCOUNTGROUPMoniker,
                this.CurrentUser) as IAccountGroup;

            if (null != l_ObjAccountGroup)
            {
                // load account group by group code
                l_ObjAccountGroup.Code = p_sAccountGroupCode;
                l_Result += l_ObjAccountGroup.LoadByKey();

                // IsNoDataFound is tested regardless of IsSuccess, so the InvalidAccountGroup
                // message with code 100 is added whenever the load reports no record.
                if (l_Result.IsNoDataFound)
                {
                    l_Result += this.ShowErrorMessage(
                        this.m_iInvalidAccountGroup,
                        "InvalidAccountGroup");
                }
            }
            else
            {
                l_Result += new Result(
                    this,
                    AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent,
                    ResultSeverity.Error,
                    "Null component AccountGroup in ValidateAccountGroup().");
            }
            return l_Result;
        }

        // <summary>
        // ValidateAccountSubgroup
        // </summary>
        // <param name="p_sAccountSubgroupCode"></param>
        // <returns></returns>
        private Result ValidateAccountSubgroup(string p_sAccountSubgroupCode)
        {
            // Follows the same pattern as ValidateAccountGroup, with code 200 and the
            // InvalidAccountSubgroup message for a subgroup with no record.
            Result l_Result = Result.Success;

            // Create subgroup instance.
            ISubGroup l_ObjSubGroup = this.NewComponent(
                AverageAnnualConsumptionRunTaskManagerApplet.m_SUBGROUPMoniker,
                this.CurrentUser) as ISubGroup;

            if (null != l_ObjSubGroup)
            {
                // load subgroup by subgroup code
                l_ObjSubGroup.Code = p_sAccountSubgroupCode;
                l_Result += l_ObjSubGroup.LoadByKey();

                if (l_Result.IsNoDataFound)
                {
                    l_Result += this.ShowErrorMessage(
                        this.m_iInvalidAccountSubgroup,
                        "InvalidAccountSubgroup");
                }
            }
            else
            {
                l_Result += new Result(
                    this,
                    AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent,
                    ResultSeverity.Error,
                    "Null component SubGroup in ValidateSubGroup().");
            }
            return l_Result;
        }

        // <summary>
        // ValidateAccountArea
        // </summary>
        // <param name="p_sAccountArea"></param>
        // <returns></returns>
        private Result ValidateAccountArea(string p_sAccountArea)
        {
            // Same shape as ValidateBillingCycle: trimmed-default values skip the lookup, the load
            // Result replaces the running one, and code 400 marks an area code with no record.
            Result l_Result = Result.Success;

            if (p_sAccountArea.Trim() != NullDefault.StringDefault)
            {
                // Create area instance.
                IArea l_AccountArea = this.NewComponent(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_ACCOUNTAREAMoniker,
                    this.CurrentUser) as IArea;

                if (null != l_AccountArea)
                {
                    // load the account area by code
                    l_AccountArea.Code = p_sAccountArea;
                    l_Result = l_AccountArea.LoadByKey();

                    if (l_Result.IsSuccess)
                    {
                        if (l_Result.IsNoDataFound)
                            l_Result += this.ShowErrorMessage(
                                this.m_iInvalidAccountArea,
                                "InvalidAccountArea");
                    }
                    else
                    {
                        l_Result += new Result(
                            this,
                            AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.FAILLoad,
                            ResultSeverity.Error,
                            "AccountArea LOAD FAILED in ValidateAccountArea.");
                    }
                }
                else
                {
                    l_Result += new Result(
                        this,
                        AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "AccountArea is NULL in ValidateAccountArea.");
                }
            }

            return l_Result;
        }

        // <summary>
        // ValidateAccountClass
        // </summary>
        // <param name="p_sAccountClass"></param>
        // <returns></returns>
        private Result ValidateAccountClass(string p_sAccountClass)
        {
            // Same shape as ValidateBillingCycle and ValidateAccountArea, with code 500 and the
            // InvalidAccountClass message for a class code with no record.
            Result l_Result = Result.Success;

            if (p_sAccountClass.Trim() != NullDefault.StringDefault)
            {
                // Create class instance.
                IClass l_AccountClass = this.NewComponent(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_ACCOUNTCLASSMoniker,
                    this.CurrentUser) as IClass;

                if (null != l_AccountClass)
                {
                    // load the account class by code
                    l_AccountClass.Code = p_sAccountClass;
                    l_Result = l_AccountClass.LoadByKey();

                    if (l_Result.IsSuccess)
                    {
                        if (l_Result.IsNoDataFound)
                            l_Result += this.ShowErrorMessage(
                                this.m_iInvalidAccountClass,
                                "InvalidAccountClass");
                    }
                    else
                    {
                        l_Result += new Result(
                            this,
                            AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.FAILLoad,
                            ResultSeverity.Error,
                            "AccountClass LOAD FAILED in ValidateAccountClass.");
                    }
                }
                else
                {
                    l_Result += new Result(
                        this,
                        AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "AccountClass is NULL in ValidateAccountClass.");
                }
            }

            return l_Result;
        }

        // <summary>
        // SetControlValues
        // </summary>
        private Result SetControlValues()
        {
            // step1: Load the parameter object.
            Result l_Result = this.GetAvgAnnualConsumptionRunStateValue(
                    AverageAnnualConsumptionRunTaskManagerApplet.m_SVAVERAGEANNUALCONSUMPTIONRUNTASKCONDITION,
                    out this.m_AverageAnnualConsumptionRunConfig);


            // Each field goes to its box only if it is non-null and, once trimmed, neither "****"
            // nor StringDefault; otherwise the box keeps its current content. For example, a
            // BillingCycle of "****" leaves the billing cycle box untouched, while a real code is
            // written untrimmed.
            if (l_Result.IsSuccess && (null != this.m_AverageAnnualConsumptionRunConfig))
            {
                // step2 : Billing cycle
                if (l_Result.IsSuccess
                    && this.m_AverageAnnualConsumptionRunConfig.BillingCycle != null
                    && !this.m_AverageAnnualConsumptionRunConfig.BillingCycle.Trim().Equals("****")
                    && !this.m_AverageAnnualConsumptionRunConfig.BillingCycle.Trim().Equals(NullDefault.StringDefault))
                {
                    // A failed assignment stops the remaining boxes from being filled, since each
                    // step checks IsSuccess first.
                    l_Result += this.AssignValueToControl(
                        AverageAnnualConsumptionRunTaskManagerApplet.m_BillingCycleEditBox,
                        m_AverageAnnualConsumptionRunConfig.BillingCycle);
                }

                //step3: Group
                if (l_Result.IsSuccess
                    && this.m_AverageAnnualConsumptionRunConfig.Group != null
                    && !this.m_AverageAnnualConsumptionRunConfig.Group.Trim().Equals("****")
                    && !this.m_AverageAnnualConsumptionRunConfig.Group.Trim().Equals(NullDefault.StringDefault))
                {
                    l_Result += this.AssignValueToControl(
                        AverageAnnualConsumptionRunTaskManagerApplet.m_GroupEditBox,
                        m_AverageAnnualConsumptionRunConfig.Group);
                }

                //step4: Subgroup
                if (l_Result.IsSuccess
                    && this.m_AverageAnnualConsumptionRunConfig.Subgroup != null
                    && !this.m_AverageAnnualConsumptionRunConfig.Subgroup.Trim().Equals("****")
                    && !this.m_AverageAnnualConsumptionRunConfig.Subgroup.Trim().Equals(NullDefault.StringDefault))
                {
                    l_Result += this.AssignValueToControl(
                        AverageAnnualConsumptionRunTaskManagerApplet.m_SubGroupEditBox,
                        m_AverageAnnualConsumptionRunConfig.Subgroup);
                }

                //step5: Account Area
                if (l_Result.IsSuccess
                    && this.m_AverageAnnualConsumptionRunConfig.AccountArea != null
                    && !this.m_AverageAnnualConsumptionRunConfig.AccountArea.Trim().Equals("****")
                    && !this.m_AverageAnnualConsumptionRunConfig.AccountArea.Trim().Equals(NullDefault.StringDefault))
                {
                    l_Result += this.AssignValueToControl(
                        AverageAnnualConsumptionRunTaskManagerApplet.m_AccountAreaEditBox,
                        m_AverageAnnualConsumptionRunConfig.AccountArea);
                }

                //step6: Account Class
                if (l_Result.IsSuccess
                    && this.m_AverageAnnualConsumptionRunConfig.AccountClass != null
                    && !this.m_AverageAnnualConsumptionRunConfig.AccountClass.Trim().Equals("****")
                    && !this.m_AverageAnnualConsumptionRunConfig.AccountClass.Trim().Equals(NullDefault.StringDefault))
                {
                    l_Result += this.AssignValueToControl(
                        AverageAnnualConsumptionRunTaskManagerApplet.m_AccountClassEditBox,
                        m_AverageAnnualConsumptionRunConfig.AccountClass);
                }
            }

            return l_Result;
        }

        // <summary>
        // AssignValueToControl
        // </summary>
        // <param name="p_sControlID"></param>
        // <param name="p_sValue"></param>
        private Result AssignValueToControl(
            string p_sControlID,
            string p_sValue)
        {
            // SetControlValueContaining gets the undecorated ID, unlike GetFormControlValue; any
            // failure it reports gets a NOTFOUNDControl error appended, so the caller sees both.
            Result l_Result = Result.Success;

            l_Result += this.SetControlValueContaining(
                    p_sControlID,
                    p_sValue
                    );

            if (!l_Result.IsSuccess)
            {
                l_Result += new Result(
                    this,
                    AverageAnnualConsumptionRunTaskManagerApplet.AppletResultCodes.NOTFOUNDControl,
                    ResultSeverity.Error,
                    "Control not found "
                    + p_sControlID
                    + " in AssignValueToControl().");
            }


            return l_Result;
        }

        #endregion Get Control Value
    }
}

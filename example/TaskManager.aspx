<%-- Stand-in for the framework's Task Manager: the configuration page of one task (?task=N). It
     shows the task's applet, keeps its config while the site runs, asks it for the scheduler's
     condition and closes it. --%>
<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Welririx.Core" %>
<%@ Import Namespace="Welririx.Core.BatchProcessing" %>
<%@ Import Namespace="Welririx.Billing" %>
<script runat="server">
    static readonly Dictionary<int, string> s_StoredConfigs = new Dictionary<int, string>();
    AverageAnnualConsumptionRunTaskManagerApplet m_Applet = new AverageAnnualConsumptionRunTaskManagerApplet();

    int TaskKey
    {
        get { int l_iKey; int.TryParse(Request.QueryString["task"], out l_iKey); return l_iKey; }
    }

    string StoredConfig
    {
        get { lock (s_StoredConfigs) { string l_sConfig; return s_StoredConfigs.TryGetValue(TaskKey, out l_sConfig) ? l_sConfig : ""; } }
    }

    void Page_Init(object sender, EventArgs e)
    {
        if (!IsPostBack)
            ((ITaskApplet)m_Applet).InitViewEx(TaskKey, "AvgAnnualConsumptionRun", StoredConfig);
        ShowResult(m_Applet.LoadView(phApplet));
    }

    void Save_Click(object sender, EventArgs e)
    {
        object l_Condition = null;
        Result l_Result = m_Applet.OnValidate();
        if (l_Result.IsSuccess)
            l_Result = ((ICalendarBasedTaskApplet)m_Applet).GetCondition(TaskKey, out l_Condition);
        if (!ShowResult(l_Result))
            return;

        lock (s_StoredConfigs) { s_StoredConfigs[TaskKey] = m_Applet.TaskConfig; }
        StringBuilder l_Values = new StringBuilder();
        foreach (System.Reflection.PropertyInfo l_Property in l_Condition.GetType().GetProperties())
            l_Values.AppendLine(l_Property.Name + " = " + l_Property.GetValue(l_Condition, null));
        litCondition.Text = Server.HtmlEncode(l_Values.ToString());
    }

    void Close_Click(object sender, EventArgs e)
    {
        m_Applet.Close();
        litAfterClose.Text = "TaskConfig after Close: \"" + Server.HtmlEncode(m_Applet.TaskConfig) + "\"";
    }

    bool ShowResult(Result p_Result)
    {
        foreach (ResultEntry l_Entry in p_Result.Entries)
            litMessages.Text += "<li>" + l_Entry.Code + ": " + Server.HtmlEncode(l_Entry.Message) + "</li>";
        return p_Result.IsSuccess;
    }

    void Page_PreRender(object sender, EventArgs e)
    {
        litStored.Text = Server.HtmlEncode(StoredConfig);
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Task Manager</title></head>
<body>
    <form id="frmTask" runat="server">
        <h1>Task <%= TaskKey %>: average annual consumption run</h1>
        <asp:PlaceHolder ID="phApplet" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="Save_Click" />
        <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="Close_Click" />
        <ul id="messages"><asp:Literal ID="litMessages" runat="server" /></ul>
        <h2>Scheduler's condition</h2>
        <pre id="condition"><asp:Literal ID="litCondition" runat="server" /></pre>
        <h2>Stored config</h2>
        <pre id="stored"><asp:Literal ID="litStored" runat="server" /></pre>
        <p id="afterClose"><asp:Literal ID="litAfterClose" runat="server" /></p>
    </form>
</body>
</html>

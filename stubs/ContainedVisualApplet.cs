// Stand-in for the maker's framework (Welririx.UI.Web): the base of an applet that the Task Manager
// shows in a page. It loads the applet's view (PageUrl) into the page, keeps the applet's state in
// the ASP.NET session and reads and writes the view's boxes. Sign-in is not rebuilt: CurrentUser is
// the request's user as the page has it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.BatchProcessing;

namespace Welririx.UI.Web
{
    public abstract class ContainedVisualApplet
    {
        private Control m_View;

        protected abstract string PageUrl { get; }

        protected string PagePath
        {
            get { return "~"; }
        }

        protected IPrincipal CurrentUser
        {
            get { return HttpContext.Current.User; }
        }

        private string StatePrefix
        {
            get { return this.GetType().FullName + "."; }
        }

        public Result InitViewEx(object p_Key, string p_Id, string p_sConfig, int p_iTaskKey, object p_Owner)
        {
            this.SaveStateValue("Key", p_Key);
            this.SaveStateValue("Id", p_Id);
            this.SaveStateValue("TaskKey", p_iTaskKey);

            ITaskApplet l_TaskApplet = this as ITaskApplet;
            if (null != l_TaskApplet)
            {
                l_TaskApplet.TaskConfig = p_sConfig;
            }
            return Result.Success;
        }

        /// <summary>
        /// Loads the view into the host's container; InitialLoad runs on its first display only.
        /// </summary>
        public Result LoadView(Control p_Container)
        {
            this.m_View = p_Container.Page.LoadControl(this.PageUrl);
            this.m_View.ID = this.GetStateValue("Id") as string;
            p_Container.Controls.Add(this.m_View);

            return p_Container.Page.IsPostBack ? Result.Success : this.InitialLoad();
        }

        /// <summary>
        /// Ends the applet when the host closes its page.
        /// </summary>
        public void Close()
        {
            this.CleanUpStateSettings();
        }

        protected virtual Result InitialLoad()
        {
            return Result.Success;
        }

        public virtual Result OnValidate()
        {
            return Result.Success;
        }

        protected virtual void CleanUpStateSettings()
        {
            HttpSessionState l_Session = HttpContext.Current.Session;
            List<string> l_Keys = new List<string>();
            foreach (string l_sKey in l_Session.Keys)
            {
                if (l_sKey.StartsWith(this.StatePrefix, StringComparison.Ordinal))
                    l_Keys.Add(l_sKey);
            }
            foreach (string l_sKey in l_Keys)
            {
                l_Session.Remove(l_sKey);
            }
        }

        protected object GetStateValue(string p_sName)
        {
            return HttpContext.Current.Session[this.StatePrefix + p_sName];
        }

        protected void SaveStateValue(string p_sName, object p_Value)
        {
            HttpContext.Current.Session[this.StatePrefix + p_sName] = p_Value;
        }

        protected void ClearStateValue(string p_sName)
        {
            HttpContext.Current.Session.Remove(this.StatePrefix + p_sName);
        }

        protected string GetDecoratedName(string p_sId)
        {
            return this.m_View.UniqueID + "$" + p_sId;
        }

        protected object GetControlValue(string p_sDecoratedName)
        {
            ITextControl l_Control = this.FindViewControl(this.m_View, c => c.UniqueID == p_sDecoratedName) as ITextControl;
            return null == l_Control ? null : l_Control.Text;
        }

        protected Result SetControlValueContaining(string p_sId, string p_sValue)
        {
            ITextControl l_Control = this.FindViewControl(this.m_View, c => c is ITextControl && null != c.ID && c.ID.Contains(p_sId)) as ITextControl;
            if (null == l_Control)
            {
                return new Result(this, 0, ResultSeverity.Error, "No control's ID contains " + p_sId + ".");
            }
            l_Control.Text = p_sValue;
            return Result.Success;
        }

        /// <summary>
        /// Creates the class that the moniker names from the loaded assemblies, or gives null.
        /// </summary>
        protected object NewComponent(string p_sMoniker, IPrincipal p_User)
        {
            foreach (Assembly l_Assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type l_Type = l_Assembly.GetType(p_sMoniker);
                if (null != l_Type)
                    return Activator.CreateInstance(l_Type);
            }
            return null;
        }

        private Control FindViewControl(Control p_Parent, Predicate<Control> p_Match)
        {
            foreach (Control l_Child in p_Parent.Controls)
            {
                Control l_Found = p_Match(l_Child) ? l_Child : this.FindViewControl(l_Child, p_Match);
                if (null != l_Found)
                    return l_Found;
            }
            return null;
        }
    }
}

// Stand-in for the maker's framework (Welririx.Core): the outcome of a call, a list of coded
// messages. Empty is success; a not-found load is still a success but says so.
using System.Collections.Generic;

namespace Welririx.Core
{
    public enum ResultSeverity
    {
        Info,
        Error
    }

    public class ResultEntry
    {
        public object Owner;
        public long Code;
        public ResultSeverity Severity;
        public string Message;
    }

    public class Result
    {
        private readonly List<ResultEntry> m_Entries = new List<ResultEntry>();
        private bool m_bNoDataFound;

        public static Result Success
        {
            get { return new Result(); }
        }

        public static Result NoDataFound
        {
            get { return new Result() { m_bNoDataFound = true }; }
        }

        private Result()
        {
        }

        public Result(object p_Owner, long p_lCode, ResultSeverity p_Severity, string p_sMessage)
        {
            this.m_Entries.Add(new ResultEntry() { Owner = p_Owner, Code = p_lCode, Severity = p_Severity, Message = p_sMessage });
        }

        public Result(long p_lCode, ResultSeverity p_Severity, string p_sMessage)
            : this(null, p_lCode, p_Severity, p_sMessage)
        {
        }

        public bool IsSuccess
        {
            get { return this.m_Entries.Count == 0; }
        }

        public bool IsNoDataFound
        {
            get { return this.m_bNoDataFound; }
        }

        public IEnumerable<ResultEntry> Entries
        {
            get { return this.m_Entries; }
        }

        public static Result operator +(Result p_Left, Result p_Right)
        {
            Result l_Result = new Result() { m_bNoDataFound = p_Left.m_bNoDataFound || p_Right.m_bNoDataFound };
            l_Result.m_Entries.AddRange(p_Left.m_Entries);
            l_Result.m_Entries.AddRange(p_Right.m_Entries);
            return l_Result;
        }
    }
}

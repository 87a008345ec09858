using System;
using System.IO;
using Welririx.Core;

namespace Welririx.Billing
{
    /// <summary>
    /// A code of a billing code table, loaded by its Code.
    /// </summary>
    public interface IBillingCode
    {
        string Code { get; set; }
        Result LoadByKey();
    }

    public interface ICycle : IBillingCode { }

    public interface IAccountGroup : IBillingCode { }

    public interface ISubGroup : IBillingCode { }

    public interface IArea : IBillingCode { }

    public interface IClass : IBillingCode { }

    /// <summary>
    /// A code of one of the billing code tables, which BillingCodes.txt beside this assembly holds
    /// as lines of table, code and description, tab-separated.
    /// </summary>
    public abstract class BillingCode : IBillingCode
    {
        private const string m_CODETABLESFile = "BillingCodes.txt";
        private readonly string m_sTable;

        protected BillingCode(string p_sTable)
        {
            this.m_sTable = p_sTable;
        }

        public string Code { get; set; }

        /// <summary>
        /// Success where the table holds Code, NoDataFound where it does not, an Error where the
        /// code tables can't be read.
        /// </summary>
        public Result LoadByKey()
        {
            string[] l_Lines;
            try
            {
                string l_sFolder = Path.GetDirectoryName(new Uri(typeof(BillingCode).Assembly.CodeBase).LocalPath);
                l_Lines = File.ReadAllLines(Path.Combine(l_sFolder, BillingCode.m_CODETABLESFile));
            }
            catch (IOException e)
            {
                return new Result(this, 0, ResultSeverity.Error, "Code tables can't be read: " + e.Message);
            }

            foreach (string l_sLine in l_Lines)
            {
                string[] l_Fields = l_sLine.Split('\t');
                if (l_Fields.Length > 1 && l_Fields[0] == this.m_sTable && l_Fields[1] == this.Code)
                    return Result.Success;
            }
            return Result.NoDataFound;
        }
    }

    public class Cycle : BillingCode, ICycle
    {
        public Cycle() : base("Cycle") { }
    }

    public class AccountGroup : BillingCode, IAccountGroup
    {
        public AccountGroup() : base("AccountGroup") { }
    }

    public class SubGroup : BillingCode, ISubGroup
    {
        public SubGroup() : base("SubGroup") { }
    }

    public class Area : BillingCode, IArea
    {
        public Area() : base("Area") { }
    }

    public class Class : BillingCode, IClass
    {
        public Class() : base("Class") { }
    }
}

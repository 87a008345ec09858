using System;

namespace Welririx.Billing
{
    /// <summary>
    /// The run condition of the average annual consumption run task: the five limit codes ("****"
    /// for no limit) and the run's counters. The task keeps it as XML.
    /// </summary>
    [Serializable]
    public class AvgAnnualConsumptionRunTaskCondition
    {
        public int AvgAnnualConsumptionRunKey { get; set; }
        public string BillingCycle { get; set; }
        public string Group { get; set; }
        public string Subgroup { get; set; }
        public string AccountArea { get; set; }
        public string AccountClass { get; set; }
        public int NumberOfCalculatedAccounts { get; set; }
        public int NumberOfExceptionAccounts { get; set; }
        public int NumberOfProcessedAccounts { get; set; }
        public bool IsProcessing { get; set; }
    }
}

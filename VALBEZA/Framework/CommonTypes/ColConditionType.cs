namespace VALBEZA.Framework.CommonTypes
{
    /// <summary>
    /// A filter condition: ConditionOperator is the SQL text with A standing for the value.
    /// </summary>
    public class ColConditionType
    {
        public int ConditionID { get; set; }
        public string ConditionOperator { get; set; }
        public string ConditionTitle { get; set; }
        public ComparisonTerms ComparisonTerm { get; set; }
    }
}

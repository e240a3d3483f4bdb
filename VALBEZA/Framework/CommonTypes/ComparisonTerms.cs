/*
 * Filter comparisons, implicitly numbered from 0 (Equal) to 14 (Between); reordering the members
 * changes their numbers.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public enum ComparisonTerms
    {
        Equal,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanEqual,
        LessThanEqual,
        Contains,
        NotContains,
        StartsWith,
        EndsWith,
        NotStartsWith,
        NotEndsWith,
        Empty,
        NotEmpty,
        Between
    }
}

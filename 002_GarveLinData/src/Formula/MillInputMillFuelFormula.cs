/*
 * Declares a formula class with no members beside the other mill input formulas.
 */
namespace GarveLin.Data.Formula
{
    public class MillInputMillFuelFormula
    {
    }
}

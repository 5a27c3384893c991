// Stand-in for ADOGuy.Evaluator (a third-party expression evaluator no registry serves). It hands
// the arithmetic expression on to the framework's evaluator, DataTable.Compute.
using System;
using System.Data;
using System.Globalization;
namespace ADOGuy
{
    public class Evaluator
    {
        /// <summary>Evaluates an arithmetic expression such as "2*3+1" (numbers, + - * / %, parentheses).</summary>
        public static double EvaluateToDouble(string expression)
        {
            object v = new DataTable().Compute(expression, "");
            return v == null || v == DBNull.Value ? 0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
    }
}

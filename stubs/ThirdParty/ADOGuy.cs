// Stand-in for a third-party component that no registry serves (see README).
using System;
using System.Data;
namespace ADOGuy { public class Evaluator { public static double EvaluateToDouble(string expression) => 0; } }

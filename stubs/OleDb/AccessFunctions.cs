// Stands in for: the Access (VBA) functions that the ACE provider evaluates inside SQL and that
// SQLite lacks or reads otherwise: IIf with two arguments, Switch, Round (half to even, as
// Access), Val. Registered with SQLite through Mono.Data.Sqlite.
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessFunctions
    {
        static AccessFunctions()
        {
            foreach (Type type in new[] { typeof(IIf2), typeof(Switch), typeof(Round1), typeof(Round2), typeof(Val) })
                SqliteFunction.RegisterFunction(type);
        }

        /// <summary>Registers the functions once (in the type initializer) before a connection opens.</summary>
        public static void Register()
        {
        }

        private static bool True(object value) { return !(value is DBNull) && Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0; }

        private static object Round(object value, object digits)
        {
            if (value is DBNull || digits is DBNull) return DBNull.Value;
            return Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture), Convert.ToInt32(digits), MidpointRounding.ToEven);
        }

        [SqliteFunction(Name = "iif", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class IIf2 : SqliteFunction
        {
            public override object Invoke(object[] args) { return True(args[0]) ? args[1] : DBNull.Value; }
        }

        [SqliteFunction(Name = "switch", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class Switch : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                    if (True(args[i])) return args[i + 1];
                return DBNull.Value;
            }
        }

        [SqliteFunction(Name = "round", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Round1 : SqliteFunction
        {
            public override object Invoke(object[] args) { return Round(args[0], 0); }
        }

        [SqliteFunction(Name = "round", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Round2 : SqliteFunction
        {
            public override object Invoke(object[] args) { return Round(args[0], args[1]); }
        }

        /// <summary>Val: the number at the start of the text, 0 when there is none.</summary>
        [SqliteFunction(Name = "val", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Val : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                Match m = Regex.Match(Convert.ToString(args[0], CultureInfo.InvariantCulture).Replace(" ", ""), @"^[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
                return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0.0;
            }
        }
    }
}

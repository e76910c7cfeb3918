// Stands in for: System.Data.OleDb.OleDbParameterCollection and OleDbParameter (ACE provider). As
// with ACE, the names are ignored: the n-th value added binds to the n-th distinct @name of the
// statement (see SqlRewriter).
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public int Count { get { return Items.Count; } }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
            Items.Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbParameter
    {
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}

// A stand-in for the Crystal Reports engine, which is not available; it keeps the data and
// parameters and writes them as text.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
    }

    public class ParameterFields : List<ParameterField>
    {
    }

    public class ParameterField : IParameterField
    {
        public string ParameterFieldName { get; set; }
        public List<ParameterDiscreteValue> CurrentValues { get; } = new List<ParameterDiscreteValue>();
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    public enum ExportFormatType
    {
        PortableDocFormat
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

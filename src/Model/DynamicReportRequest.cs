/*
 * Pairs the column flags with the filter values. Both property names start in lower case.
 */
namespace WELLETOR.Model
{
    public class DynamicReportRequest
    {
        public DynamicReportContentRequest dynamicReportContentRequest { get; set; }
        public DynamicReportParametersRequest dynamicReportParametersRequest { get; set; }
    }
}

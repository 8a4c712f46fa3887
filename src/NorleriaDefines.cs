using System;
namespace NorleriaDefines
{
    /// <summary>
    /// interface to a report of the results of fitting a model to a decay curve
    /// </summary>
    public interface IReportable
    {
    }
}

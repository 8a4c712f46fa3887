using System;
namespace DataVectorInterfaces
{
    /// <summary>
    /// interface to a data vector, e.g. a decay curve, that a model fitting method computes against
    /// </summary>
    public interface IDataVector
    {
    }
}

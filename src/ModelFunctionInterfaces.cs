using System;
namespace ModelFunctionInterfaces
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using DataVectorInterfaces;
    using NorleriaDefines;
    using NorleriaUtilities;

    /// <summary>
    /// factory to get a decay model fitting method
    /// </summary>
    public class IModelFunctionFactory
    {
        /// <summary>
        /// method to return a decay model fitting method, given its class
        /// </summary>
        /// <param name="FunctionType">reference number for model fitting method being cloned</param>
        /// <returns>model fitting method object</returns>
        public static IModelFunctionInterface CreateMethod(int FunctionType)
        {
            // A new manager is created on every call, so each lookup asks it afresh for installed
            // plugins and nothing is cached between calls.
            PluginManager Pins = new PluginManager();
            // The name is passed as a string and spells the IModelFunctionPlugin interface below,
            // so a rename of that interface leaves this text unchanged unless it is edited by
            // hand.
            ReadOnlyCollection<object> Plugins = Pins.InterfaceList("IModelFunctionPlugin");
            // Stays null when the list is empty or no plugin matches, and that null is what the
            // caller receives.
            IModelFunctionInterface I = null;
            // Each element is cast to IModelFunctionPlugin by the foreach, so an element that does
            // not implement it throws InvalidCastException instead of being skipped. The order of
            // the list decides which plugin wins when two share a FunctionType, since the loop
            // stops at the first match. A plugin must also implement IModelFunctionInterface to be
            // chosen; a matching number alone is not enough.
            foreach (IModelFunctionPlugin P in Plugins)
                if ((P.FunctionType == FunctionType) && (P as IModelFunctionInterface != null))
                {
                    // The matching plugin must implement ICloneable; if it does not, the 'as'
                    // yields null and the Clone call throws NullReferenceException. The caller
                    // gets whatever Clone returns, not the installed plugin object itself. If that
                    // clone does not implement IModelFunctionInterface, the second 'as' gives null
                    // and the method returns null as if nothing matched.
                    I = (P as ICloneable).Clone() as IModelFunctionInterface;
                    // Later plugins with the same FunctionType are never looked at.
                    break;
                }
            // Null means no usable plugin, so callers must check before use.
            return I;
        }
    }

    /// <summary>
    /// plugin to return a decay model fitting method
    /// </summary>
    public interface IModelFunctionPlugin
    {
        /// <summary>
        /// decay model fitting method unique number
        /// </summary>
        int FunctionType { get; }
    }

    /// <summary>
    /// interface to a method to fit a model to a decay curve.
    /// </summary>
    public interface IModelFunctionInterface
    {
        /// <summary>
        /// query to return a description of the model
        /// </summary>
        /// <param name="ModelDescription">description of what model calculates</param>
        /// <returns>success or failure</returns>
        bool ReturnModelDescription(out string ModelDescription);

        /// <summary>
        /// query to find magnetic field at the current temporal point
        /// </summary>
        /// <param name="CurrentIndependent">current value of the independent variable for evaluation</param>
        /// <param name="XScaleMultiplier">(positive) multiplier needed to convert current x-value into SI units</param>
        /// <param name="Result">magnetic field</param>
        /// <returns>success or failure</returns>
        bool Evaluate(double CurrentIndependent, double XScaleMultiplier, out double Result);

        /// <summary>
        /// function to calculate magnetic field at each data point of a time series curve
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing against.</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="Results">magnetic fields at time series data points.</param>
        /// <returns>success or failure</returns>
        bool Evaluate(IDataVector TimeCurve, double StartX, double EndX, out double[] Results);

        /// <summary>
        /// function to calculate difference in magnetic field compared with each data point of a time series curve
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing againt</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="ResultDiffs">magnetic field differences at time series data points</param>
        /// <param name="SqDiff">square of difference</param>
        /// <returns>success or failure</returns>
        bool EvaluateDifference(IDataVector TimeCurve, double StartX, double EndX, out double[,] ResultDiffs, out double SqDiff);

        /// <summary>
        /// function to calculate square of difference in magnetic field compared with each data point of a time series curve
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing againt</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="SqDiff">square of difference</param>
        /// <returns>success or failure</returns>
        bool EvaluateDifference(IDataVector TimeCurve, double StartX, double EndX, out double SqDiff);

        /// <summary>
        /// evaluate partial derivatives of magnetic field with respect to parameters
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing againt</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="Derivatives">partial derivatives.</param>
        /// <returns>success or failure</returns>
        bool PartialDerivatives(IDataVector TimeCurve, double StartX, double EndX, out double[,] Derivatives);

        /// <summary>
        /// function to calculate magnetic field at even times over a time series curve
        /// </summary>
        /// <param name="TimeCurve">decay curve for calculating against.</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="FillPoints">number of extra data points requested between known data points, in linear time.</param>
        /// <param name="DenseCurve">magnetic fields at extra data points.</param>
        /// <returns>success or failure</returns>
        bool EvenCreate(IDataVector TimeCurve, double StartX, double EndX, int FillPoints, out IDataVector DenseCurve);


        /// <summary>
        /// function to set up and configure decay curve fitting method
        /// </summary>
        /// <param name="TimeCurve">decay curve to fit model to</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="ModelParams">numerical model to employ and estimated parameter values</param>
        /// <returns>success or failure</returns>
        bool MakeInitialGuess(IDataVector TimeCurve, double StartX, double EndX, out double[,] ModelParams);

        /// <summary>
        /// function to set up and configure decay curve fitting method
        /// </summary>
        /// <param name="InitialParams">initial guess for model parameters</param>
        /// <returns>success or failure</returns>
        bool SetInitialValues(double[] InitialParams);

        /// <summary>
        /// function to retrieve latest model parameter only
        /// </summary>
        /// <param name="ModelParams">numerical model employed and estimated parameter values</param>
        /// <returns>success or failure</returns>
        bool GetLatestGuess(out double[,] ModelParams);

        /// <summary>
        /// function to set latest model parameters
        /// </summary>
        /// <param name="ModelParams">numerical model employed and estimated parameter values</param>
        /// <returns>success or failure</returns>
        bool SetLatestGuess(double[,] ModelParams);

        /// <summary>
        /// function to set a subfunction, e.g. an optimisation technique
        /// </summary>
        /// <param name="SubFunction">which subfunction for the model to use</param>
        /// <returns>success or failure</returns>
        bool SetSubFunction(int SubFunction);

        /// <summary>
        /// function to zero latest model parameters
        /// </summary>
        /// <returns>success or failure</returns>
        bool ZeroLatestGuess();

        /// <summary>
        /// function to retrieve previous model parameters
        /// </summary>
        /// <returns>success or failure</returns>
        bool RetrievePreviousGuess();

        /// <summary>
        /// function to set the parameter names
        /// </summary>
        /// <param name="ParameterNumber">parameter to set the name for</param>
        /// <param name="ModelParamName">model parameter name</param>
        /// <returns>success or failure</returns>
        bool SetName(int ParameterNumber, string ModelParamName);

        /// <summary>
        /// function to determine how many key parameters are in this model
        /// </summary>
        /// <param name="KeyParam">how many key parameters</param>
        /// <returns>success or failure</returns>
        bool GetNumberKeyParams(out int KeyParam);

        /// <summary>
        /// function to return curve fit parameters and how many are 'key' (used for model description)
        /// </summary>
        /// <param name="ModelParams">numerical model employed and fitted model parameters</param>
        /// <param name="KeyParam">pointer to how many parameters are 'key' model parameters</param>
        /// <returns>success or failure</returns>
        bool ReturnAnswer(out double[] ModelParams, out int KeyParam);

        /// <summary>
        /// function to return curve fit parameters
        /// </summary>
        /// <param name="ModelParams">numerical model employed and fitted model parameters</param>
        /// <returns>success or failure</returns>
        bool ReturnAnswer(out double[] ModelParams);

        /// <summary>
        /// function to return a given curve fit parameter
        /// </summary>
        /// <param name="ParameterNumber">parameter to return</param>
        /// <param name="ModelParam">value of parameter to return</param>
        /// <returns>success or failure</returns>
        bool ReturnAnswer(int ParameterNumber, out double ModelParam);

        /// <summary>
        /// function to return given curve fit parameter and its name
        /// </summary>
        /// <param name="ParameterNumber">parameter to return</param>
        /// <param name="ModelParam">parameter value and unit conversion multiplier</param>
        /// <param name="ModelParamName">name of parameter</param>
        /// <returns>success or failure</returns>
        bool ReturnAnswer(int ParameterNumber, out double ModelParam, out string ModelParamName);

        /// <summary>
        /// function to return parameter names
        /// </summary>
        /// <param name="ModelParamNames">model parameter names</param>
        /// <returns>success or failure</returns>
        bool ReturnNames(out List<string> ModelParamNames);

        /// <summary>
        /// function to return default iterations for this number key model parameters
        /// </summary>
        /// <param name="Iterations">maximum iterations to perform</param>
        /// <param name="RestartIterations">maximum iterations to realisation</param>
        /// <returns>success or failure</returns>
        bool GetDefaultIterations(out int Iterations, out int RestartIterations);

        /// <summary>
        /// function to validate decay curve against model (not doing this tends to cause much of the NaNs, 0.0 values.)
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing against.</param>
        /// <param name="XScaleMultiplier">multiplier to convert x-axis units to SI</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="NewPoints">number of new permitted data points.</param>
        /// <param name="TArray">permitted independen variable points.</param>
        /// <param name="AArray">permitted magnetic fields at time series data points.</param>
        /// <returns>success or failure</returns>
        bool ExtractValid(IDataVector TimeCurve, double XScaleMultiplier, double StartX, double EndX, out int NewPoints, out double[] TArray, out double[] AArray);

        /// <summary>
        /// function to validate decay curve against model (not doing this tends to cause much of the NaNs, 0.0 values.)
        /// </summary>
        /// <param name="TimeCurve">decay curve for computing against.</param>
        /// <param name="XScaleMultiplier">multiplier to convert x-axis units to SI</param>
        /// <param name="StartX">minimum independent variable value for calculations</param>
        /// <param name="EndX">maximum independent variable value for calculations</param>
        /// <param name="NewPoints">number of new permitted data points.</param>
        /// <param name="TArray">permitted independen variable points.</param>
        /// <param name="AArray">permitted magnetic fields at time series data points.</param>
        /// <returns>success or failure</returns>
        bool ExtractMinMax(IDataVector TimeCurve, double XScaleMultiplier, double StartX, double EndX, out int NewPoints, out double[] TArray, out double[] AArray);

        /// <summary>
        /// function to get error message
        /// </summary>
        /// <returns>error message string.</returns>
        string ReportError();

        /// <summary>
        /// method to compile details for all results retulting from the curve fit stored in the model
        /// </summary>
        /// <param name="StatusOption">kind of calculation performed</param>
        /// <param name="NumberKeyParams">number of key model parameters</param>
        /// <param name="TimeCurve">curve used in original fitting</param>
        /// <param name="ReportObject">curve fitting comparison report that includes the original curve</param>
        /// <param name="ReportParams">curve fitting comparison report object; null returned if not created.</param>
        /// <returns>success or failure</returns>
        bool FillInReport(int StatusOption, int NumberKeyParams, IDataVector TimeCurve, object ReportObject, out IReportable ReportParams);

        /// <summary>
        /// function to give results of model fitting
        /// </summary>
        IReportable ModelResults { get; }


    }

    /// <summary>
    /// interface to a method to manage results of fitting a model to a decay curve.
    /// </summary>
    public interface IModelFunctionResultsInterface
    {
        /// <summary>
        /// title of model method
        /// </summary>
        string MethodTitle
        {
            get;
        }

        /// <summary>
        /// description of model function
        /// </summary>
        string MethodDescription
        {
            get;
        }

        /// <summary>
        /// length of collection
        /// </summary>
        int NumberOfResults
        {
            get;
        }

        /// <summary>
        /// request result types present in collection
        /// </summary>
        /// <returns>enumerable collection of result types</returns>
        System.Collections.IEnumerable EnumerateResultHeaders();

        /// <summary>
        /// request results grouped by types
        /// </summary>
        /// <returns>enumerable collection of results</returns>
        System.Collections.IEnumerable EnumerateResultsByType();

        /// <summary>
        /// request results by object
        /// </summary>
        /// <returns>enumerable collection of results</returns>
        System.Collections.IEnumerable EnumerateResultsByItem();

        /// <summary>
        /// request enumerable collection of result labelled by type
        /// </summary>
        /// <param name="ResultType">required type</param>
        /// <returns>enumerable collection of results</returns>
        IResultsByType GetResultsByType(string ResultType);
    }

    /// <summary>
    /// abstract interface to a list of result types
    /// </summary>
    public interface IResultTypeHeader
    {
        /// <summary>
        /// result type, e.g. general description, x-axis information, Y value etc...
        /// </summary>
        string ResultType
        {
            get;
        }

        /// <summary>
        /// result title, e.g. Hanning window start day, last millisecond etc...
        /// </summary>
        string ResultTitle
        {
            get;
        }
    }

    /// <summary>
    /// abstract interface to an object containing results sorted by item
    /// </summary>
    public interface IResultsByItem
    {
        /// <summary>
        /// collection of result types
        /// </summary>
        List<string> ResultType
        {
            get;
        }

        /// <summary>
        /// collection of result value types
        /// </summary>
        List<Type> ValueType
        {
            get;
        }

        /// <summary>
        /// collection of result objects
        /// </summary>
        List<object> ResultObjects
        {
            get;
        }
    }

    /// <summary>
    /// abstract interface to an object containing results sorted by type
    /// </summary>
    public interface IResultsByType
    {
        /// <summary>
        /// result type, e.g. general description, x-axis information, Y value etc...
        /// </summary>
        string ResultType
        {
            get;
        }

        /// <summary>
        /// return result value type
        /// </summary>
        Type ValueType
        {
            get;
        }
        
        /// <summary>
        /// collection of results of same type
        /// </summary>
        List<object> ResultObjects
        {
            get;
        }

        /// <summary>
        /// request enumerable collection distinct result labels
        /// </summary>
        /// <returns>enumerable collection of results</returns>
        System.Collections.IEnumerable EnumerateResultTypes();
    }

    /// <summary>
    /// interface marker to the object that is an interface to what parameters are used by a decay curve fitting method, for instance what the initial time is.
    /// </summary>
    public interface IModelParameters
    {
        /// <summary>
        /// decay curve fitting method unique number
        /// </summary>
        int FunctionType { get; }

    }
}

// Sample plug-in: it stands in for a decay model fitting method installed beside the host program.
// Only FunctionType, Clone and ReturnModelDescription do anything; the fitting members are an
// installed plug-in's own part and here just report failure.
using System;
namespace ModelFunctionExample
{
    using System.Collections.Generic;
    using DataVectorInterfaces;
    using ModelFunctionInterfaces;
    using NorleriaDefines;

    /// <summary>
    /// sample decay model fitting method, FunctionType 1
    /// </summary>
    public class SamplePlugin : IModelFunctionPlugin, IModelFunctionInterface, ICloneable
    {
        /// <summary>
        /// decay model fitting method unique number
        /// </summary>
        public int FunctionType { get { return 1; } }

        /// <summary>
        /// method to copy this plugin
        /// </summary>
        /// <returns>copy of this plugin</returns>
        public object Clone() { return MemberwiseClone(); }

        /// <summary>
        /// query to return a description of the model
        /// </summary>
        /// <param name="ModelDescription">description of what model calculates</param>
        /// <returns>success</returns>
        public bool ReturnModelDescription(out string ModelDescription)
        {
            // The example program shows this after the FunctionType, and the factory test checks
            // that it starts with "Sample plug-in", so that prefix must stay.
            ModelDescription = "Sample plug-in: single exponential decay, B(t) = B0 exp(-t / tau)";
            // Apart from FunctionType and Clone, this is the only member here that reports
            // success, and the test asserts this true.
            return true;
        }

        /// <summary>
        /// A fixed message rather than one recorded per failed call, since every fitting member
        /// below fails the same way.
        /// </summary>
        public string ReportError() { return "the sample plug-in does not fit models"; }

        /// <summary>
        /// No fit is ever made, so there are no results, and callers get null here and from
        /// FillInReport.
        /// </summary>
        public IReportable ModelResults { get { return null; } }

        /// <summary>
        /// Each fitting member sets all its out parameters to zero or null, as C# requires before
        /// returning, and then returns false, so a caller must check the result before using any
        /// output.
        /// </summary>
        public bool Evaluate(double CurrentIndependent, double XScaleMultiplier, out double Result) { Result = 0.0; return false; }
        public bool Evaluate(IDataVector TimeCurve, double StartX, double EndX, out double[] Results) { Results = null; return false; }
        public bool EvaluateDifference(IDataVector TimeCurve, double StartX, double EndX, out double[,] ResultDiffs, out double SqDiff) { ResultDiffs = null; SqDiff = 0.0; return false; }
        public bool EvaluateDifference(IDataVector TimeCurve, double StartX, double EndX, out double SqDiff) { SqDiff = 0.0; return false; }
        public bool PartialDerivatives(IDataVector TimeCurve, double StartX, double EndX, out double[,] Derivatives) { Derivatives = null; return false; }
        public bool EvenCreate(IDataVector TimeCurve, double StartX, double EndX, int FillPoints, out IDataVector DenseCurve) { DenseCurve = null; return false; }
        public bool MakeInitialGuess(IDataVector TimeCurve, double StartX, double EndX, out double[,] ModelParams) { ModelParams = null; return false; }
        /// <summary>
        /// Setters return false without storing anything, and the class has no fields, so a
        /// MemberwiseClone copy carries no fitting state and every clone behaves alike.
        /// </summary>
        public bool SetInitialValues(double[] InitialParams) { return false; }
        public bool GetLatestGuess(out double[,] ModelParams) { ModelParams = null; return false; }
        public bool SetLatestGuess(double[,] ModelParams) { return false; }
        public bool SetSubFunction(int SubFunction) { return false; }
        public bool ZeroLatestGuess() { return false; }
        public bool RetrievePreviousGuess() { return false; }
        public bool SetName(int ParameterNumber, string ModelParamName) { return false; }
        public bool GetNumberKeyParams(out int KeyParam) { KeyParam = 0; return false; }
        /// <summary>
        /// Every ReturnAnswer overload gives a null array or 0.0, a key parameter count of 0 and a
        /// null name.
        /// </summary>
        public bool ReturnAnswer(out double[] ModelParams, out int KeyParam) { ModelParams = null; KeyParam = 0; return false; }
        public bool ReturnAnswer(out double[] ModelParams) { ModelParams = null; return false; }
        public bool ReturnAnswer(int ParameterNumber, out double ModelParam) { ModelParam = 0.0; return false; }
        public bool ReturnAnswer(int ParameterNumber, out double ModelParam, out string ModelParamName) { ModelParam = 0.0; ModelParamName = null; return false; }
        public bool ReturnNames(out List<string> ModelParamNames) { ModelParamNames = null; return false; }
        public bool GetDefaultIterations(out int Iterations, out int RestartIterations) { Iterations = 0; RestartIterations = 0; return false; }
        /// <summary>
        /// Both extraction members give a point count of 0 and null time and value arrays rather
        /// than empty ones, so code that skips the false check will meet null.
        /// </summary>
        public bool ExtractValid(IDataVector TimeCurve, double XScaleMultiplier, double StartX, double EndX, out int NewPoints, out double[] TArray, out double[] AArray) { NewPoints = 0; TArray = null; AArray = null; return false; }
        public bool ExtractMinMax(IDataVector TimeCurve, double XScaleMultiplier, double StartX, double EndX, out int NewPoints, out double[] TArray, out double[] AArray) { NewPoints = 0; TArray = null; AArray = null; return false; }
        public bool FillInReport(int StatusOption, int NumberKeyParams, IDataVector TimeCurve, object ReportObject, out IReportable ReportParams) { ReportParams = null; return false; }
    }
}

using System;
namespace ModelFunctionExample
{
    using ModelFunctionInterfaces;

    /// <summary>
    /// console program that describes the decay model fitting method installed for each FunctionType given
    /// </summary>
    public class Program
    {
        /// <summary>
        /// entry point
        /// </summary>
        /// <param name="Args">FunctionType numbers</param>
        public static void Main(string[] Args)
        {
            foreach (string Arg in Args)
            {
                int FunctionType = int.Parse(Arg);
                IModelFunctionInterface Method = IModelFunctionFactory.CreateMethod(FunctionType);
                string ModelDescription;
                if (Method == null)
                    Console.WriteLine("{0}: no plug-in is installed for this FunctionType", FunctionType);
                else
                {
                    Method.ReturnModelDescription(out ModelDescription);
                    Console.WriteLine("{0}: {1}", FunctionType, ModelDescription);
                }
            }
        }
    }
}

/*
 * Tests plug-in discovery and the factory built on it. For FunctionType 1, CreateMethod is
 * expected to return a new SamplePlugin on each call, and null for 2, which no plug-in claims, and
 * for 3, which NumberOnlyPlugin claims without implementing IModelFunctionInterface. InterfaceList
 * scans the test's base directory, so the exact type list expected there breaks if another
 * implementation is installed beside it.
 */
using System;
namespace ModelFunctionTests
{
    using System.IO;
    using System.Linq;
    using ModelFunctionExample;
    using ModelFunctionInterfaces;
    using NorleriaUtilities;
    using Xunit;

    /// <summary>
    /// installed plugin that has a FunctionType but is no model fitting method
    /// </summary>
    public class NumberOnlyPlugin : IModelFunctionPlugin, ICloneable
    {
        /// <summary>
        /// Differs from SamplePlugin's 1, so the null for 3 shows that a matching number alone is
        /// not enough.
        /// </summary>
        public int FunctionType { get { return 3; } }

        public object Clone() { return MemberwiseClone(); }
    }

    public class ModelFunctionFactoryTests
    {
        [Fact]
        public void CreateMethodGivesAFreshCloneOfTheMatchingPlugin()
        {
            IModelFunctionInterface First = IModelFunctionFactory.CreateMethod(1);
            IModelFunctionInterface Second = IModelFunctionFactory.CreateMethod(1);
            string ModelDescription;
            Assert.True(First.ReturnModelDescription(out ModelDescription));
            Assert.StartsWith("Sample plug-in", ModelDescription);
            Assert.IsType<SamplePlugin>(Second);
            // Proves each call gives its own object rather than a shared instance.
            Assert.NotSame(First, Second);
        }

        [Fact]
        public void CreateMethodGivesNullWithoutAUsablePlugin()
        {
            Assert.Null(IModelFunctionFactory.CreateMethod(2));
            Assert.Null(IModelFunctionFactory.CreateMethod(3));
        }

        [Fact]
        public void InterfaceListGivesOneInstanceOfEachInstalledImplementation()
        {
            // a file that is no .NET assembly is passed over
            string NotAssembly = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NotAnAssembly.dll");
            // Text with a .dll extension makes Assembly.LoadFrom throw BadImageFormatException,
            // which the scan has to pass over.
            File.WriteAllText(NotAssembly, "not an assembly");
            try
            {
                PluginManager Pins = new PluginManager();
                Type[] Found = Pins.InterfaceList("IModelFunctionPlugin").Select(P => P.GetType()).OrderBy(T => T.Name).ToArray();
                // Sorted by name because the order of the directory scan is not fixed.
                Assert.Equal(new[] { typeof(NumberOnlyPlugin), typeof(SamplePlugin) }, Found);
                Assert.Empty(Pins.InterfaceList("INoSuchPlugin"));
            }
            finally
            {
                // Removed in finally, so later scans never meet the file even if an assertion
                // fails.
                File.Delete(NotAssembly);
            }
        }
    }
}

using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Xunit;
namespace Dorsarel.UnitTests.ThemeLoaderTests
{
    public class ThemeLoaderTest
    {
        public ThemeLoaderTest()
        {
            testAssembly = System.Reflection.Assembly.Load(new System.Reflection.AssemblyName("_congtests"));
        }
        /// <summary>
        /// Five levels above the assembly file, counting the file name as one, then into fixtures.
        /// </summary>
        public string RootFixturePath => Path.Combine(testAssembly.CodeBase.Replace("file:///", string.Empty), @"../../../../../fixtures");

        private System.Reflection.Assembly testAssembly;

    }
}

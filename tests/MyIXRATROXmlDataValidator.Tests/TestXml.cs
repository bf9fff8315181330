using System.IO;

namespace MyIXRATROXmlDataValidator.Tests
{
    internal static class TestXml
    {
        /// <summary>Writes the test's own XML to a new file in the temp folder and returns its path.</summary>
        internal static string Write(string xml)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, xml);
            return path;
        }
    }
}

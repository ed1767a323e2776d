/*
 * MSTest runs ReloadSampleData before each test of a derived class, executing Database.sql from
 * the test assembly's folder as a single command.
 */
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using LinqToSqlGaltanor;

namespace TestProject1
{
    /// <summary>
    /// 测试类的基类：每个测试开始前重新执行 Database.sql，从示例数据开始
    /// </summary>
    public abstract class SampleDataTest
    {
        [TestInitialize()]
        public void ReloadSampleData()
        {
            var script = Path.Combine(Path.GetDirectoryName(typeof(SampleDataTest).Assembly.Location), "Database.sql");
            new DataClassesDataContext().ExecuteCommand(File.ReadAllText(script));
        }
    }
}

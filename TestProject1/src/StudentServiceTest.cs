using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using LinqToSqlGaltanor.Services;
using LinqToSqlGaltanor;
using System.Collections.Generic;

namespace TestProject1
{


    /// <summary>
    ///这是 StudentServiceTest 的测试类，旨在
    ///包含所有 StudentServiceTest 单元测试
    ///</summary>
    [TestClass()]
    public class StudentServiceTest : SampleDataTest
    {


        private TestContext testContextInstance;

        /// <summary>
        ///获取或设置测试上下文，上下文提供
        ///有关当前测试运行及其功能的信息。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }


        /// <summary>
        ///SaveTest 的测试
        ///</summary>
        [TestMethod()]
        public void SaveTest()
        {
            StudentService target = new StudentService();
            Save9999(target);
            Assert.AreEqual("祥字", new StudentService().GetById("9999").Name);
        }

        /// <summary>
        /// 存入学号 "9999" 的学生，UpdateTest、DeleteTest 与 GetByIdTest 先调用它
        /// </summary>
        private static void Save9999(StudentService target)
        {
            Student entity = new Student();
            entity.Sno = "9999";
            entity.Name = "祥字";
            entity.Road = 45.4446M;
            target.Save(entity);
        }

        /// <summary>
        ///GetTheAvg 的测试
        ///</summary>
        [TestMethod()]
        public void GetTheAvgTest()
        {
            StudentService target = new StudentService();
            // decimal(double) may not hold exactly 45.0014; the value passed is the nearest
            // decimal the conversion gives.
            decimal? avgRoad=new decimal(45.0014); 
            // The procedure ignores this starting value and writes the average back through the
            // ref argument.
            decimal? avgAge = new decimal(45533.0); 
            decimal? expectedAvgAge = new decimal(999.5555); 
            decimal expected = 999.5555M;
            decimal actual;
            actual = target.GetTheAvg(avgRoad, ref avgAge);
            // The ref value and the return value are both expected to be 999.5555, so GetTheAvg
            // must produce the same figure in both places.
            Assert.AreEqual(expectedAvgAge, avgAge);
            Assert.AreEqual(expected, actual);

        }

        /// <summary>
        ///UpdateTest 的测试
        ///</summary>
        [TestMethod()]
        public void UpdateTest()
        {
            StudentService target = new StudentService();
            Save9999(target);
            // The key is "9999" padded with spaces to 20 characters, the same form that
            // GetByIdTest compares against.
            Student model = target.GetById("9999                ");
            // If no row with this key exists, the member access here fails before Update is
            // reached.
            model.Age = 100;
            target.Update(model);
            Assert.AreEqual(100, new StudentService().GetById("9999").Age);
        }

        /// <summary>
        ///SaveTest 的测试
        ///</summary>
        [TestMethod()]
        public void SaveTest1()
        {
            StudentService target = new StudentService(); 
            object model = null;
            Assert.ThrowsException<ArgumentNullException>(() => target.Save(model));
        }

        /// <summary>
        ///DeleteTest 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteTest()
        {
            StudentService target = new StudentService();
            Save9999(target);
            Student model = target.GetById("9999                ");
            target.Delete(model);
            Assert.ThrowsException<InvalidOperationException>(() => new StudentService().GetById("9999"));
        }

        /// <summary>
        ///FindAllListTest 的测试
        ///</summary>
        [TestMethod()]
        public void FindAllListTest()
        {
            StudentService target = new StudentService();
            List<Student> actual;
            actual = target.FindAllList();
            // Expects exactly the six sample student rows.
            Assert.AreEqual(6, actual.Count);
        }

        /// <summary>
        ///GetById 的测试
        ///</summary>
        [TestMethod()]
        public void GetByIdTest()
        {
            StudentService target = new StudentService();
            Save9999(target);
            string id = "9999                ";
            Student expected = new Student();
            expected.Sno = "9999                ";
            Student actual;
            actual = target.GetById(id);
            // Only Sno is compared, as the padded 20-character string.
            Assert.AreEqual(expected.Sno, actual.Sno);
        }
    }
}

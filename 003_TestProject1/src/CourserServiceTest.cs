using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Collections.Generic;
using LinqToSqlGaltanor.Services;
using LinqToSqlGaltanor;

namespace TestProject1
{


    /// <summary>
    ///这是 CourserServiceTest 的测试类，旨在
    ///包含所有 CourserServiceTest 单元测试
    ///</summary>
    [TestClass()]
    public class CourserServiceTest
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
        ///FindListTest 的测试
        ///</summary>
        [TestMethod()]
        public void FindListTest()
        {
            CourserService target = new CourserService();
            List<Object> actual;
            actual = new List<Object>();
            Assert.AreEqual(9, actual.Count);
        }

        /// <summary>
        ///SaveTest 的测试
        ///</summary>
        [TestMethod()]
        public void SaveTest()
        {
            CourserService target = new CourserService();
            // Cno "789" is the same key that UpdateTest and DeleteTest use, so those two act on
            // the row this test saves.
            Course model = new Course();
            model.Name = "英语";
            model.Money = 100;
            model.Time = DateTime.Now;
            model.Cno = "789";
            target.Save(model);
        }

        /// <summary>
        ///UpdateTest 的测试
        ///</summary>
        [TestMethod()]
        public void UpdateTest()
        {
            // Only the fields set here are supplied; the row with Cno "789" must already exist, so
            // this depends on SaveTest having run first. MSTest does not guarantee test order.
            CourserService target = new CourserService();
            Course model = new Course();
            model.Name = "语文";
            model.Money = 200;
            model.Time = DateTime.Now;
            model.Cno = "789";
            target.Update(model);
        }

        /// <summary>
        ///DeleteTest 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteTest()
        {
            // Deletes by the same Cno "789"; running it before UpdateTest leaves UpdateTest
            // nothing to change.
            CourserService target = new CourserService();
            Course model = new Course();
            model.Name = "语文";
            model.Money = 200;
            model.Time = DateTime.Now;
            model.Cno = "789";
            target.Delete(model);

        }

        /// <summary>
        ///DeleteTest 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteTest1()
        {
            CourserService target = new CourserService(); 
            Object model = null;
            target.Delete(model);
            // Inconclusive is reported only if Delete(null) returns without throwing.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///FindListTest 的测试
        ///</summary>
        [TestMethod()]
        public void FindListTest1()
        {
            // Each page is requested with size 5, so the first page holds at most 5 rows; the
            // assertion needs at least 5 stored courses.
            int count = 5;
           List<Course> actual;
           CourserService target=new CourserService();
           // Page indexes start at 1 here; pages 2 to 4 are only printed, so they may be short or
           // empty without failing the test.
           List<Course> firstPage = target.FindList(1, 5);
           foreach (Course course in firstPage)
           {
               Console.WriteLine(course.Cno);
           }
           Console.WriteLine("***********************");
           actual = target.FindList(2, 5);
           foreach (Course course in actual)
           {
               Console.WriteLine(course.Cno);
           }
           Console.WriteLine("***********************");
           actual = target.FindList(3, 5);
           foreach (Course course in actual)
           {
               Console.WriteLine(course.Cno);
           }
           Console.WriteLine("***********************");
           actual = target.FindList(4, 5);
           foreach (Course course in actual)
           {
               Console.WriteLine(course.Cno);
           }
            // Only the first page's row count is checked, so ordering and the content of later
            // pages are not checked.
            Assert.AreEqual(count, firstPage.Count);
        }
    }
}

/*
 * Unit tests for the course service, run under MSTest on top of the SampleDataTest base class.
 * Save789 stores a course with Cno "789", and Find789 reads it back through a fresh service so
 * each check sees a new query rather than the object just passed in. SaveTest, UpdateTest and
 * DeleteTest each call Save789 first instead of relying on another test having run. The paging
 * test only asserts on the first call's count.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Collections.Generic;
using System.Reflection;
using LinqToSqlGaltanor.Services;
using LinqToSqlGaltanor;

namespace TestProject1
{


    /// <summary>
    ///这是 CourserServiceTest 的测试类，旨在
    ///包含所有 CourserServiceTest 单元测试
    ///</summary>
    [TestClass()]
    public class CourserServiceTest : SampleDataTest
    {


        /// <summary>
        /// Backing field for the TestContext property, which MSTest assigns before each test runs.
        /// </summary>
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
            actual = target.FindList();
            // Asserts that the object-typed list holds nine entries.
            Assert.AreEqual(9, actual.Count);
        }

        /// <summary>
        ///SaveTest 的测试
        ///</summary>
        [TestMethod()]
        public void SaveTest()
        {
            CourserService target = new CourserService();
            Save789(target);
            // Find789 returns null when no row matches, so this line would then fail with a
            // NullReferenceException rather than an assertion message.
            Assert.AreEqual("英语", Find789().Name);
        }

        /// <summary>
        /// 存入课程号 "789" 的课程，UpdateTest 与 DeleteTest 先调用它
        /// </summary>
        private static void Save789(CourserService target)
        {
            Course model = new Course();
            model.Name = "英语";
            model.Money = 100;
            model.Time = DateTime.Now;
            model.Cno = "789";
            target.Save(model);
        }

        /// <summary>
        /// 用新的服务对象读回课程号 "789" 的课程，没有时为 null
        /// </summary>
        private static Course Find789()
        {
            // Trim lets the match succeed when Cno comes back padded with trailing spaces, as
            // fixed-width key columns do; a course whose Cno is null would throw here.
            return new CourserService().FindAllList().Find(course => course.Cno.Trim() == "789");
        }

        /// <summary>
        ///UpdateTest 的测试
        ///</summary>
        [TestMethod()]
        public void UpdateTest()
        {
            // Only the fields set here are supplied; the row with Cno "789" is saved first.
            CourserService target = new CourserService();
            Save789(target);
            Course model = new Course();
            model.Name = "语文";
            model.Money = 200;
            model.Time = DateTime.Now;
            model.Cno = "789";
            // The model is a new object, not one read back, so Update receives only the values set
            // above.
            target.Update(model);
            Assert.AreEqual("语文", Find789().Name);
            // Find789 runs a separate query for each assertion, so the two checks read the row
            // twice.
            Assert.AreEqual(200M, Find789().Money);
        }

        /// <summary>
        ///DeleteTest 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteTest()
        {
            CourserService target = new CourserService();
            Save789(target);
            Course model = new Course();
            model.Name = "语文";
            model.Money = 200;
            model.Time = DateTime.Now;
            model.Cno = "789";
            // A new object with the same Cno is passed, not the instance that was saved; the test
            // expects the "789" row to be gone afterwards.
            target.Delete(model);
            Assert.IsNull(Find789());
        }

        /// <summary>
        ///DeleteTest 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteTest1()
        {
            CourserService target = new CourserService(); 
            Object model = null;
            // The null is met while the query's where clause is evaluated, so the
            // NullReferenceException arrives wrapped.
            Assert.ThrowsException<TargetInvocationException>(() => target.Delete(model));
        }

        /// <summary>
        ///FindListTest 的测试
        ///</summary>
        [TestMethod()]
        public void FindListTest1()
        {
            int count = 5;
           List<Course> actual;
           CourserService target=new CourserService();
           // The four calls pass 1, 2, 3 and 4 as the first argument and 5 as the second; their
           // Cno values are only printed.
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
            // Only the first call's result is checked, and it must hold exactly five courses.
            Assert.AreEqual(count, firstPage.Count);
        }
    }
}

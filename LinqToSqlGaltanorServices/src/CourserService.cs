/*
 * Course CRUD over one DataClassesDataContext that each instance creates and keeps. Save inserts
 * and submits at once. Delete and Update first query the rows whose Cno equals the given Course's
 * Cno, then delete or overwrite them through the tracking context before a single SubmitChanges.
 * The read methods return either the unordered table or Cno-sorted lists, whole or one page at a
 * time.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace LinqToSqlGaltanor.Services
{
    /// <summary>
    /// 功能简述:课程的服务类
    /// 创建时间:2017-3-17
    /// </summary>
    public class CourserService : IService
    {
        /// <summary>
        /// Shared by every method. Entities it loads stay tracked, which is why editing the queried
        /// items in Update is enough for SubmitChanges to write them back.
        /// </summary>
        private DataClassesDataContext context;//上下文对象
        /// <summary>
        ///  初始化课程类的数据上下文对象
        /// </summary>
        public CourserService()
        {
            context = new DataClassesDataContext();
        }

        /// <summary>
        /// 储存数据
        /// </summary>
        /// <param name="obj">要存储的实体</param>
        public void Save(object obj)
        {
            context.Course.InsertOnSubmit(obj as Course);
            context.SubmitChanges();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="obj">要删除的对象</param>
        public void Delete(object obj)
        {
            var courses =
                  from couTemp in context.Course
                  where couTemp.Cno == (obj as Course).Cno
                  select couTemp;
            foreach (var item in courses)
            {
                context.Course.DeleteOnSubmit(item);
            }
            context.SubmitChanges();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="obj">更新对象</param>
        public void Update(object obj)
        {
            var courses =
                    from coutemp in context.Course
                    where coutemp.Cno == (obj as Course).Cno
                    select coutemp;
            // Cno is the primary key, so at most one row matches. If none does, nothing changes
            // and SubmitChanges writes nothing. Cno itself is not overwritten, only Name, Money
            // and Time.
            foreach (var item in courses)
            {
                item.Name = (obj as Course).Name;

                item.Money = (obj as Course).Money;

                item.Time = (obj as Course).Time;
            }
            context.SubmitChanges();
        }

        /// <summary>
        /// 功能：显示全部课程
        /// </summary>
        /// <returns>课程的List集合</returns>
        public List<object> FindList()
        {
            return new List<object>(context.Course);
        }

        /// <summary>
        /// 分页查询课程(按照课程编号升序排列)
        /// </summary>
        /// <param name="pageIndex">页码，从1开始</param>
        /// <param name="pageSize">每页条数</param>
        /// <returns></returns>
        public List<Course> FindList(int pageIndex, int pageSize)
        {
            var sortedCourses = from course in context.Course orderby course.Cno select course;
            // Example: pageIndex 2 with pageSize 5 skips 5 rows and takes rows 6 to 10 in Cno
            // order; a page past the end gives an empty list.
            return sortedCourses.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        /// <summary>
        /// 查询全部课程信息(按照课程编号升序排列)
        /// </summary>
        /// <returns></returns>
        public List<Course> FindAllList()
        {
            var sortedCourses = from course in context.Course orderby course.Cno select course;
            return sortedCourses.ToList();
        }
    }
}

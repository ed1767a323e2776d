/*
 * Implements the student service over a LINQ to SQL data context. One context is created per
 * service instance, and every method reads or changes its Student table through it. Writes queue
 * inserts, deletes or field changes on tracked entities, then call SubmitChanges, which sends them
 * to the database in one batch; any exception it throws is rethrown. Reads build LINQ queries that
 * run only when enumerated, then copy the rows into a List. FindList is unsupported, so callers
 * use the FindAllList overloads instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
namespace LinqToSqlGaltanor.Services
{
    /// <summary>
    /// 功能简述:学生的服务类
    /// 创建时间:2017-3-17
    /// </summary>
    public class StudentService : IService
    {
        /// <summary>
        /// The context tracks every entity it loads or is given, so entities read by one method can
        /// be changed and submitted by a later call on the same instance.
        /// </summary>
        private DataClassesDataContext context;//上下文对象
        /// <summary>
        ///  初始化学生类的数据上下文对象
        /// </summary>
        public StudentService()
        {
            context = new DataClassesDataContext();
        }

        /// <summary>
        /// 储存数据
        /// </summary>
        /// <param name="obj">要存储的实体</param>
        public void Save(object obj)
        {
            // The cast yields null when obj is not a Student; the row is only queued here and
            // reaches the database at SubmitChanges.
            context.Student.InsertOnSubmit(obj as Student);
            try
            {
                context.SubmitChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="obj">要删除的对象</param>
        public void Delete(object obj)
        {
            // The query runs only when the foreach enumerates it; matching on Sno queues every row
            // with that number for deletion, and none when no row matches.
            var students =
                  from stuTemp in context.Student
                  where stuTemp.Sno == (obj as Student).Sno
                  select stuTemp;
            foreach (var item in students)
            {
                context.Student.DeleteOnSubmit(item);
            }
            try
            {
                context.SubmitChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="obj">更新对象</param>
        public void Update(object obj)
        {
            // Loaded rows are tracked, so assigning their fields below is enough for SubmitChanges
            // to emit updates; fields other than these four, including Sno, keep their stored
            // values.
            var students =
                    from stuTemp in context.Student
                    where stuTemp.Sno == (obj as Student).Sno
                    select stuTemp;
            foreach (var item in students)
            {
                item.Name = (obj as Student).Name;

                item.BeginStudt = (obj as Student).BeginStudt;

                item.Age = (obj as Student).Age;

                item.Road = (obj as Student).Road;
            }
            try
            {
                // Sends only the changed tracked entities; if no row matched Sno, nothing is
                // written.
                context.SubmitChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 功能：显示多个实体（学生服务暂不支持）
        /// </summary>
        /// <returns></returns>
        public List<object> FindList()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 获得指定学生专业选修课的平均成绩
        /// </summary>
        /// <param name="beginTime">课程号</param>
        /// <param name="endTime">返回值</param>
        /// <returns>存储过程计算的平均成绩</returns>
        public decimal GetTheAvg(decimal? beginTime, ref decimal? endTime)
        {
            // The generated method passes endTime by reference to the stored procedure, which
            // writes its result back into it; Value then throws InvalidOperationException if that
            // result is null.
            context.CalcateTheAvg(beginTime, ref endTime);
            return endTime.Value;
        }

        /// <summary>
        /// 查询全部学生信息
        /// </summary>
        /// <returns></returns>
        public List<Student> FindAllList()
        {
            List<Student> studentList = new List<Student>();
            var students = context.GetTable<Student>();
            // The ordering is part of the query, so the database does the sorting when the foreach
            // below executes it.
            var sortedStudents = from student in students orderby student.Sno select student;
            foreach (var item in sortedStudents)
            {
                studentList.Add(item);
            }
            return studentList;
        }

        /// <summary>
        /// 查询全部学生信息(默认按照学生编号升序或者降序排列)
        /// </summary>
        /// <param name="sortType">default value,ASC:升序, DESC:降序</param>
        /// <returns></returns>
        public List<Student> FindAllList(string sortType)
        {
            List<Student> studentList = new List<Student>();
            var students = context.GetTable<Student>();
            IEnumerable<Student> sortedStudents=null;
            // The comparison is exact and case-sensitive, so "asc" matches neither branch.
            if (sortType=="ASC")
            {
                sortedStudents = from student in students orderby student.Sno ascending select student;
            }
            else if(sortType=="DESC")
            {
                sortedStudents = from student in students orderby student.Sno descending select student;
            }
            
            foreach (var item in sortedStudents)
            {
                studentList.Add(item);
            }
            return studentList;
        }

        /// <summary>
        /// 查询全部学生信息
        /// </summary>
        /// <param name="sortCol">排序的列：目前只可以是学生表中的“Sno”,"Age"</param>
        /// <param name="sortType">排序方式</param>
        /// <returns></returns>
        public List<Student> FindAllList(string sortCol, string sortType)
        {
            List<Student> studentList = new List<Student>();
            var students = context.GetTable<Student>();
            IEnumerable<Student> sortedStudents=null;
            // Sno and Age sort by that column; any other sortCol, such as "Name", falls to default
            // and sorts by Sno in the given direction.
            switch (sortCol)
            {
                case "Sno":
                    if (sortType == "ASC")
                    {
                        sortedStudents = from student in students orderby student.Sno ascending select student;
                        break;
                    }
                    else if(sortType == "DESC")
                    {
                        sortedStudents = from student in students orderby student.Sno descending select student;
                    }
                    break;
                case "Age":
                    if (sortType == "ASC")
                    {
                        sortedStudents = from student in students orderby student.Age ascending select student;
                        break;
                    }
                    else if (sortType == "DESC")
                    {
                        sortedStudents = from student in students orderby student.Age descending select student;
                    }
                    break;
                default:
                    if (sortType == "ASC")
                    {
                        sortedStudents = from student in students orderby student.Sno ascending select student;
                    }
                    else if (sortType == "DESC")
                    {
                        sortedStudents = from student in students orderby student.Sno descending select student;
                    }

                    break;
            }
            
            // Copying into a List runs the query once here, so callers get a fixed snapshot rather
            // than a query that hits the database again on each enumeration.
            foreach (var item in sortedStudents)
            {
                studentList.Add(item);
            }
            return studentList;
        }

        /// <summary>
        /// 功能：通过id显示实体
        /// </summary>
        /// <param name="id">学生的学号</param>
        /// <returns></returns>
        public Student GetById(string id)
        {
            var students = context.GetTable<Student>();
            var result =
                from student in students
                where student.Sno == id
                select student;
            // First throws InvalidOperationException when no student has this Sno, rather than
            // returning null.
            return result.First();
        }

    }
}

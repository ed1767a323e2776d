using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
namespace LinqToSqlGaltanor
{
    /// <summary>
    /// 功能简述:LINQ to SQL 数据上下文，含表 Student、Course 与存储过程 CalcateTheAvg
    /// </summary>
    [Database(Name = "LinqToSqlGaltanor")]
    public partial class DataClassesDataContext : DataContext
    {
        private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// 使用配置的连接字符串 LinqToSqlGaltanorConnectionString，连接由其 providerName 指定的提供程序创建
        /// </summary>
        public DataClassesDataContext() : base(CreateConnection(), mappingSource)
        {
        }

        private static IDbConnection CreateConnection()
        {
            var setting = ConfigurationManager.ConnectionStrings["LinqToSqlGaltanorConnectionString"];
            var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            return connection;
        }

        public Table<Student> Student
        {
            get { return this.GetTable<Student>(); }
        }

        public Table<Course> Course
        {
            get { return this.GetTable<Course>(); }
        }

        /// <summary>
        /// 存储过程 dbo.CalcateTheAvg：endTime 返回 Road 大于 beginTime 的学生的平均 Road
        /// </summary>
        [Function(Name = "dbo.CalcateTheAvg")]
        public int CalcateTheAvg([Parameter(DbType = "Decimal(18,4)")] decimal? beginTime, [Parameter(DbType = "Decimal(18,4)")] ref decimal? endTime)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), beginTime, endTime);
            endTime = (decimal?)result.GetParameterValue(1);
            return (int)result.ReturnValue;
        }
    }

    /// <summary>
    /// 学生表 dbo.Student
    /// </summary>
    [Table(Name = "dbo.Student")]
    public partial class Student
    {
        [Column(DbType = "NChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Sno { get; set; }

        [Column(DbType = "NVarChar(50)")]
        public string Name { get; set; }

        [Column(DbType = "DateTime")]
        public DateTime? BeginStudt { get; set; }

        [Column(DbType = "Int")]
        public int? Age { get; set; }

        [Column(DbType = "Decimal(18,4)")]
        public decimal? Road { get; set; }
    }

    /// <summary>
    /// 课程表 dbo.Course
    /// </summary>
    [Table(Name = "dbo.Course")]
    public partial class Course
    {
        [Column(DbType = "NChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Cno { get; set; }

        [Column(DbType = "NVarChar(50)")]
        public string Name { get; set; }

        [Column(DbType = "Money")]
        public decimal? Money { get; set; }

        [Column(DbType = "DateTime")]
        public DateTime? Time { get; set; }
    }
}

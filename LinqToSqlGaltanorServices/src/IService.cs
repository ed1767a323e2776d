using System.Collections.Generic;
namespace LinqToSqlGaltanor.Services
{
    /// <summary>
    /// 功能简述: 服务接口
    /// 创建时间:2017-3-17
    /// </summary>
    public interface IService
    {
        /// <summary>
        /// 功能：保存实体
        /// </summary>
        /// <param name="obj">要存储的实体</param>
        void Save(object obj);
        

        /// <summary>
        /// 功能：删除实体
        /// </summary>
        /// <param name="obj">要删除的实体</param>
        void Delete(object obj);

        /// <summary>
        /// 功能：更新实体
        /// </summary>
        /// <param name="obj">更新的实体</param>
        void Update(object obj);

        /// <summary>
        /// 功能：显示多个实体
        /// </summary>
        /// <returns>实体的List集合</returns>
        List<object> FindList();

    }

}

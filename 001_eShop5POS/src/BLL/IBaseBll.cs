/*
 * Declares the business-layer contract: existence check, list query, insert, update and delete
 * over IEntity, plus converting a DataRow to t_sys_plukey_item.
 */
using System.Data;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    /// <summary>
    /// 基础业务接口
    /// </summary>
    public interface IBaseBll
    {
        bool Exists(IEntity entity);
        DataTable Select(ListParams listParms);
        bool Insert(IEntity entity);
        bool Update(IEntity entity);
        bool Delete(IEntity entity);
        t_sys_plukey_item DataRowToIEntity(DataRow row);
    }
}
